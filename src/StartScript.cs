/*
 * Sets up the dice game: on load it hides the dice, disables the guess and save buttons and shows
 * the stored best score; the start click reads the user name, seeds the shared PlayerPrefs keys
 * that the higher and lower handlers reload on every click, and enables the buttons.
 */
using UnityEngine;
using TMPro;
using System;
using UnityEngine.UI;

public class StartScript : MonoBehaviour
{
    public GameObject Die1, Die2, Die3, Die4, Die5, Die6, Dice1, Dice2, Dice3, Dice4, Dice5, Dice6;

    public TextMeshProUGUI currScoreText;
    public TextMeshProUGUI currHealth;
    public TextMeshProUGUI currLevel;
    public TextMeshProUGUI HighestScore;
    public TextMeshProUGUI UserNameLabel;

    public TextMeshProUGUI LoseMessage;

    public string UserName;
    public GameObject inputField;

    public Button LowerButton;
    public Button HigherButton;
    public Button StartButton;
    public Button SaveButton;

    public int score;
    public int highscore;
    public int playerHighScore;
    public int consecutiveguesses;
    public int level;
    public float health;
    double healthrounded;
    public int lastRoll;
    string highUser;


    // Start is called before the first frame update
    void Start()
    {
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

        // Guessing stays off until ClickStart has written the initial state.
        LowerButton.enabled = false;
        HigherButton.enabled = false;
        SaveButton.enabled = false;
        LoseMessage.gameObject.SetActive(false);

        score = 0;
        consecutiveguesses = 0;
        level = 1;
        health = 3;
        lastRoll = 2;

        highscore = PlayerPrefs.GetInt("HighScore", 0);
        // A single space is the no-user default; only a stored name that differs from it adds " by
        // " and the name, otherwise the label ends in a space.
        highUser = PlayerPrefs.GetString("HighUser", " ");
        string highUserSuffix = " ";
        if(highUser != " ")
        {
            highUserSuffix = " by " + highUser;
        }
        HighestScore.text = "Highest Score: " + highscore.ToString() + highUserSuffix;
    }

    public void ClickStart()
    {
        UserName = inputField.GetComponent<TMP_Text>().text;
        UserNameLabel.text = "UserName: " + UserName;

        // The per-user key is the name followed by HighScore, for example player1HighScore.
        playerHighScore = PlayerPrefs.GetInt(UserName + "HighScore", 0);

        // Faces 1 and 1 match the starting lastRoll of 2, the lowest possible sum, so the first
        // higher guess can never be a miss.
        Die1.SetActive(true);
        Die2.SetActive(false);
        Die3.SetActive(false);
        Die4.SetActive(false);
        Die5.SetActive(false);
        Die6.SetActive(false);
        Dice1.SetActive(true);
        Dice2.SetActive(false);
        Dice3.SetActive(false);
        Dice4.SetActive(false);
        Dice5.SetActive(false);
        Dice6.SetActive(false);

        score = 0;
        consecutiveguesses = 0;
        level = 1;
        health = 3;
        lastRoll = 2;
        healthrounded = Math.Round(health, 2);
        currScoreText.text = "Current Score: " + score.ToString();
        currHealth.text = "Current Health: " + healthrounded.ToString();
        currLevel.text = "Current Level: " + level.ToString();

        // These keys must be written before the guess buttons are enabled, because each guess
        // click reloads its whole state from them.
        PlayerPrefs.SetInt("Score", score);
        PlayerPrefs.SetInt("Consec", consecutiveguesses);
        PlayerPrefs.SetFloat("Health", health);
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("LastRoll", lastRoll);
        PlayerPrefs.SetString("CurrUser", UserName);

        LowerButton.enabled = true;
        HigherButton.enabled = true;
        SaveButton.enabled = true;
        LoseMessage.gameObject.SetActive(false);
    }
}
