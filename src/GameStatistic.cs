/*
 * Keeps the current score in memory and the high score and coins in PlayerPrefs, behind static
 * members that use a singleton set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameStatistic : MonoBehaviour
{
    public static GameStatistic instance;

    public ItemData[] ballPrice;
    public ItemData[] mapPrice;

    private int gameScore;

    void Awake()
    {
        instance = this;
    }

    public static int GameScore
    {
        get { return instance.gameScore; }
    }

    /// <summary>
    /// The value -1 resets the score to zero; any other value, including other negatives, is added.
    /// </summary>
    public static void AddScore(int score = 1)
    {
        if (score == -1)
        {
            instance.gameScore = 0;
        }
        else
        {
            instance.gameScore += score;
        }
    }

    public static int HighScore
    {
        get { return PlayerPrefs.GetInt("highScore"); }
    }

    /// <summary>
    /// The score is written only when it beats the stored value, so a lower score never overwrites
    /// it.
    /// </summary>
    public static void SetHighScore()
    {
        if(GameScore > HighScore)
        {
            PlayerPrefs.SetInt("highScore", GameScore);
        }
    }

    public static int Coin
    {
        get { return PlayerPrefs.GetInt("coin"); }
    }

    /// <summary>
    /// Negative amounts subtract, and nothing stops the total from going below zero.
    /// </summary>
    public static void AddCoin(int coin = 1)
    {
        PlayerPrefs.SetInt("coin", Coin + coin);
    }
}

[Serializable]
public class ItemData
{
    public int price;
}
