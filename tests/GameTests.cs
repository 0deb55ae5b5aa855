using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// PlayerPrefs is static and shared by every scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's scene, one test a job, then the rules the guesses rest on.
/// </summary>
public class GameTests
{
    static string Text(Scene scene, string label)
    {
        return scene.Objects[label].GetComponent<TMP_Text>().text;
    }

    static bool On(Scene scene, string button)
    {
        return scene.Objects[button].GetComponent<Button>().enabled;
    }

    /// <summary>Opens the game and starts a round, then sets the round state a guess reads.</summary>
    static Scene Round(int lastRoll, int consec = 0, int level = 1, float health = 3)
    {
        Scene scene = new Scene();
        scene.Run("start Ann");
        PlayerPrefs.SetInt("LastRoll", lastRoll);
        PlayerPrefs.SetInt("Consec", consec);
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetFloat("Health", health);
        return scene;
    }

    [Theory]
    [InlineData("Bea", "Highest Score: 40 by Bea")]
    [InlineData(" ", "Highest Score: 40 ")]
    public void OpeningShowsTheRecordWithButtonsOffAndNoDie(string holder, string shown)
    {
        PlayerPrefs.SetInt("HighScore", 40);
        PlayerPrefs.SetString("HighUser", holder);

        Scene scene = new Scene();

        Assert.Equal(shown, Text(scene, "HighestScore"));
        Assert.False(On(scene, "HigherButton") || On(scene, "LowerButton") || On(scene, "SaveButton"));
        Assert.Equal("", scene.DiceShown());
        Assert.False(scene.Objects["LoseMessage"].activeSelf);
    }

    [Fact]
    public void StartingARoundResetsTheStateAndTurnsTheButtonsOn()
    {
        PlayerPrefs.SetInt("Score", 99);
        PlayerPrefs.SetInt("Consec", -4);
        Scene scene = new Scene();
        Assert.Equal("HigherButton is off", scene.Run("higher"));

        Assert.Null(scene.Run("start Ann"));

        Assert.Equal("UserName: Ann", Text(scene, "UserNameLabel"));
        Assert.Equal("Current Score: 0", Text(scene, "currScoreText"));
        Assert.Equal("Current Health: 3", Text(scene, "currHealth"));
        Assert.Equal("Current Level: 1", Text(scene, "currLevel"));
        Assert.Equal("Die1 Dice1", scene.DiceShown());
        Assert.True(On(scene, "HigherButton") && On(scene, "LowerButton") && On(scene, "SaveButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("Score"));
        Assert.Equal(0, PlayerPrefs.GetInt("Consec"));
        Assert.Equal(2, PlayerPrefs.GetInt("LastRoll"));
        Assert.Equal("Ann", PlayerPrefs.GetString("CurrUser", " "));
    }

    // A LastRoll below 2 makes every total higher, one above 12 every total lower.
    [Theory]
    [InlineData("higher", 1, 13)]
    [InlineData("lower", 13, 1)]
    public void AGuessScoresRightThenWrong(string guess, int rightBaseline, int wrongBaseline)
    {
        Scene scene = Round(rightBaseline);

        scene.Run(guess);

        Assert.Equal("Current Score: 5", Text(scene, "currScoreText"));
        Assert.Equal("Current Health: 3.25", Text(scene, "currHealth"));
        Assert.Equal(1, PlayerPrefs.GetInt("Consec"));
        // One face of each die is shown, and their total is the next baseline.
        string[] faces = scene.DiceShown().Split(' ');
        Assert.Equal(2, faces.Length);
        Assert.StartsWith("Die", faces[0]);
        Assert.StartsWith("Dice", faces[1]);
        Assert.Equal(faces.Sum(face => face[^1] - '0'), PlayerPrefs.GetInt("LastRoll"));

        PlayerPrefs.SetInt("LastRoll", wrongBaseline);
        scene.Run(guess);

        // The right streak restarts, so the miss costs 5 points and 0.25 health.
        Assert.Equal(-1, PlayerPrefs.GetInt("Consec"));
        Assert.Equal("Current Score: 0", Text(scene, "currScoreText"));
        Assert.Equal("Current Health: 3", Text(scene, "currHealth"));
    }

    // Only a score above the record replaces it; an equal one keeps the earlier holder.
    [Theory]
    [InlineData(60, "Ann")]
    [InlineData(50, "Bea")]
    public void SavingKeepsTheHighestScoreWithItsHolderAndQuits(int score, string holder)
    {
        PlayerPrefs.SetInt("HighScore", 50);
        PlayerPrefs.SetString("HighUser", "Bea");
        Scene scene = new Scene();
        scene.Run("start Ann");
        PlayerPrefs.SetInt("Score", score);

        scene.Run("save");

        Assert.Equal(score, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(holder, PlayerPrefs.GetString("HighUser", " "));
        Assert.Equal("Highest Score: " + score + " by " + holder, Text(scene, "HighestScore"));
        // The game stays open for its pause, then quits.
        Assert.False(scene.Quit);
        MonoBehaviour.Pass(15f);
        Assert.True(scene.Quit);
    }

    // The streak counts further down on each miss and restarts at 1 on a right guess after misses;
    // at level 6 every change gains a bonus of level / 3 = 2.
    [Theory]
    [InlineData(13, -1, 1, -2, -10, 2.5)]
    [InlineData(1, -3, 1, 1, 5, 3.25)]
    [InlineData(1, 2, 6, 3, 25, 4.25)]
    public void TheStreakAndLevelBonusSetEachChange(int lastRoll, int consec, int level, int newConsec, int score, double health)
    {
        Scene scene = Round(lastRoll, consec, level);

        scene.Run("higher");

        Assert.Equal(newConsec, PlayerPrefs.GetInt("Consec"));
        Assert.Equal(score, PlayerPrefs.GetInt("Score"));
        Assert.Equal(health, PlayerPrefs.GetFloat("Health"));
    }

    // Health must pass the threshold, not reach it, and one click climbs one level at most.
    [Theory]
    [InlineData(1, 5.75f, 1)]
    [InlineData(1, 10f, 2)]
    [InlineData(5, 32f, 6)]
    public void ALevelIsGainedPastItsThreshold(int level, float health, int newLevel)
    {
        Scene scene = Round(1, 0, level, health);

        scene.Run("higher");

        Assert.Equal("Current Level: " + newLevel, Text(scene, "currLevel"));
    }

    [Theory]
    [InlineData(0.25f, false)]
    [InlineData(0.2f, true)]
    public void TheLoseMessageShowsWhenHealthFallsBelowZero(float health, bool lost)
    {
        Scene scene = Round(13, 0, 1, health);

        scene.Run("higher");

        Assert.Equal(lost, scene.Objects["LoseMessage"].activeSelf);
    }
}
