/*
 * Handles a "lower" guess, the mirror of the higher handler: it rolls two dice, shows their faces
 * and counts a sum below the previous one as a hit and a sum above it as a miss. Hits build a
 * positive streak, misses a negative one, and the streak plus a level bonus moves score and
 * health. State is reloaded from and saved to the same PlayerPrefs keys on every click, so guesses
 * of either kind continue one game.
 */
using UnityEngine;
using TMPro;
using System;
using UnityEngine.UI;

public class LowerScript : MonoBehaviour
{
    public GameObject Die1, Die2, Die3, Die4, Die5, Die6, Dice1, Dice2, Dice3, Dice4, Dice5, Dice6;

    public TextMeshProUGUI currScoreText;
    public TextMeshProUGUI currHealth;
    public TextMeshProUGUI currLevel;
    public TextMeshProUGUI HighestScore;

    public TextMeshProUGUI LoseMessage;

    public int score;
    public int highscore;
    public int playerHighScore;
    public int consecutiveguesses;
    public int level;
    public float health;
    double healthrounded;
    public int lastRoll;
    int thisRoll;


    // Start is called before the first frame update
    void Start()
    {
      
    }

    /// <summary>
    /// Shows score, health to two decimals and level, then persists the unrounded values for the
    /// next click.
    /// </summary>
    void SetCurrScoreText()
    {
        healthrounded = Math.Round(health, 2);
        currScoreText.text = "Current Score: " + score.ToString();
        currHealth.text = "Current Health: " + healthrounded.ToString();
        currLevel.text = "Current Level: " + level.ToString();

        PlayerPrefs.SetInt("Score", score);
        PlayerPrefs.SetInt("Consec", consecutiveguesses);
        PlayerPrefs.SetFloat("Health", health);
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("LastRoll", lastRoll);
    }

    public void OnLowerClick()
    {
        // Clearing every face object first keeps exactly one face per die visible after the roll.
        Die1.SetActive(false);
        Die2.SetActive(false);
        Die3.SetActive(false);
        Die4.SetActive(false);
        Die5.SetActive(false);
        Die6.SetActive(false);
        Dice1.SetActive(false);
        Dice2.SetActive(false);
        Dice3.SetActive(false);
        Dice4.SetActive(false);
        Dice5.SetActive(false);
        Dice6.SetActive(false);

        // Values come from the previous click or from the start handler; keys never written read
        // as 0.
        score =  PlayerPrefs.GetInt("Score");
        consecutiveguesses =  PlayerPrefs.GetInt("Consec");
        level =  PlayerPrefs.GetInt("Level");
        health =  PlayerPrefs.GetFloat("Health");
        lastRoll =  PlayerPrefs.GetInt("LastRoll");
        
        // Each die is 1 to 6 because the int overload excludes 7, giving sums 2 to 12.
        int Roll1 = UnityEngine.Random.Range(1, 7);
        int Roll2 = UnityEngine.Random.Range(1, 7);
        thisRoll = Roll1 + Roll2;

        if (Roll1 < 2)
        {
            Die1.SetActive(true);
        }

        else if (Roll1 < 3)
        {
            Die2.SetActive(true);
        }
        else if (Roll1 < 4)
        {
            Die3.SetActive(true);
        }
        else if (Roll1 < 5)
        {
            Die4.SetActive(true);
        }
        else if (Roll1 < 6)
        {
            Die5.SetActive(true);
        }
        else
        {
            Die6.SetActive(true);
        }

        if (Roll2 < 2)
        {
            Dice1.SetActive(true);
        }

        else if (Roll2 < 3)
        {
            Dice2.SetActive(true);
        }
        else if (Roll2 < 4)
        {
            Dice3.SetActive(true);
        }
        else if (Roll2 < 5)
        {
            Dice4.SetActive(true);
        }
        else if (Roll2 < 6)
        {
            Dice5.SetActive(true);
        }
        else
        {
            Dice6.SetActive(true);
        }

        
        // Levels 1 and 2 give no bonus, 3 to 5 give 1, 6 gives 2.
        int levelBonus = level / 3;

        // After a start lastRoll is 2, the lowest sum, so the first lower guess either matches it
        // and changes nothing or counts as a miss. Example at level 4 with streak 1: streak
        // becomes 2, score gains (2+1)*5 = 15, health gains 0.75.
        if (thisRoll < lastRoll)
        {
            if (consecutiveguesses < 0)
            {
                consecutiveguesses = 0;
            }
            consecutiveguesses++;
            score += (consecutiveguesses + levelBonus) * 5;
            health += (consecutiveguesses + levelBonus) * 0.25f;

           
        }

        else if (thisRoll > lastRoll)
        {

            // Any positive streak is dropped before decrementing, so a miss after hits starts
            // again at -1.
            if (consecutiveguesses > 0)
            {
                consecutiveguesses = 0;
            }
            consecutiveguesses--;
            score += (consecutiveguesses + levelBonus) * 5;
            health += (consecutiveguesses + levelBonus) * 0.25f;
        }

        lastRoll = thisRoll;

        // Only the message is shown; the rest of the click still runs and saves.
        if (health < 0)
        {
            LoseMessage.gameObject.SetActive(true);
        }

        // One level step at most per click; thresholds rise 6, 9, 15, 24, 32 and stop at level 6.
        if (level == 1)
        {
            if (health > 6)
            {
                level = 2;
            }
        }

        else if (level == 2)
        {
            if (health > 9)
            {
                level = 3;
            }
        }

        else if (level == 3)
        {
            if (health > 15)
            {
                level = 4;
            }
        }
        else if (level == 4)
        {
            if (health > 24)
            {
                level = 5;
            }
        }
        else if (level == 5)
        {
            if (health > 32)
            {
                level = 6;
            }
        }


        SetCurrScoreText();


    }
}
