/*
 * Handles a "higher" guess: each click rolls two six-sided dice, shows one face object per die and
 * compares the new sum with the previous one. A right guess grows a positive streak and a wrong
 * one a negative streak; the streak plus a level bonus then changes score and health. All state
 * sits in PlayerPrefs under Score, Consec, Health, Level and LastRoll, read at the start of each
 * click and written back at the end, so it is shared with the lower-guess and start handlers.
 */
using UnityEngine;
using TMPro;
using System;
using UnityEngine.UI;

public class HigherScript : MonoBehaviour
{
    public GameObject Die1, Die2, Die3, Die4, Die5, Die6, Dice1, Dice2, Dice3, Dice4, Dice5, Dice6;

    public TextMeshProUGUI currScoreText;
    public TextMeshProUGUI currHealth;
    public TextMeshProUGUI LoseMessage;
    public TextMeshProUGUI currLevel;

    int score;
    public int highscore;
    public int playerHighScore;
    int consecutiveguesses;
    int level;
    float health;
    double healthrounded;
    int lastRoll;
    int thisRoll;


    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Refreshes the three labels, then writes the state back; health is shown rounded to two
    /// decimals but stored unrounded.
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

    public void OnHigherClick()
    {
        // All twelve face objects are hidden first so that only the two matching the new roll end
        // up visible.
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

        // A missing key reads as 0, so a click before any start leaves level at 0, which no
        // level-up branch matches.
        score =  PlayerPrefs.GetInt("Score");
        consecutiveguesses =  PlayerPrefs.GetInt("Consec");
        level =  PlayerPrefs.GetInt("Level");
        health =  PlayerPrefs.GetFloat("Health");
        lastRoll =  PlayerPrefs.GetInt("LastRoll");
        
        // With int bounds the upper bound is excluded, so each die is 1 to 6 and the sum 2 to 12.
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

        // Integer division: levels 1 and 2 add 0, levels 3 to 5 add 1, level 6 adds 2.
        int levelBonus = level / 3;

        // Equal sums match neither branch and leave streak, score and health unchanged. Example at
        // level 3 with streak 2: streak becomes 3, score gains (3+1)*5 = 20, health gains 4*0.25 =
        // 1.
        if (thisRoll > lastRoll)
        {
            if (consecutiveguesses < 0)
            {
                consecutiveguesses = 0;
            }
            consecutiveguesses++;
            score += (consecutiveguesses + levelBonus ) * 5;
            health += (consecutiveguesses + levelBonus) * 0.25f; 
        }

        else if (thisRoll < lastRoll)
        {
            // A miss first clears any positive streak, so the first miss gives -1: at level 1
            // score drops by 5 and health by 0.25.
            if (consecutiveguesses > 0)
            {
                consecutiveguesses = 0;
            }
            consecutiveguesses--;
            score += (consecutiveguesses + levelBonus) * 5;
            health += (consecutiveguesses + levelBonus) * 0.25f; 
           
        }

        lastRoll = thisRoll;

        if (health < 0)
        {
            LoseMessage.gameObject.SetActive(true);
        }

        // The else-if chain raises level by at most one step per click, and level 6 has no further
        // threshold.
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
