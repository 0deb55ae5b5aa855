using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;



public class SaveScript : MonoBehaviour
{
    public TextMeshProUGUI HighestScore;

    [SerializeField] public Button LowerButton, HigherButton, StartButton;

    public int score;
    public int highscore;
    public int playerHighScore;
    public string UserName;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    

    public void SaveGame()
    {
        score = PlayerPrefs.GetInt("Score", 0);
        // Falls back to a single space when no current user was saved, so the record line still
        // reads "by ".
        UserName = PlayerPrefs.GetString("CurrUser", " ");
        highscore = PlayerPrefs.GetInt("HighScore", 0);
        // Strict comparison, so a score equal to the stored record keeps the earlier holder's
        // name.
        if (score > highscore)
        {
            // Score and name are written together so the record and its holder stay paired.
            PlayerPrefs.SetInt("HighScore", score);
            PlayerPrefs.SetString("HighUser", UserName);
            HighestScore.text = "Highest Score: " + score.ToString() + " by " + UserName;

        }

        // Quits once the pause is over, so the record line shows before the game closes.
        StartCoroutine(PauseGame());

    }
    IEnumerator PauseGame()
    {
        yield return new WaitForSecondsRealtime(15f);
        Application.Quit();
    }
}
