/*
 * Coin and head id are read from and written to PlayerPrefs on every access instead of being held
 * in fields, and both default to 0.
 */
using UnityEngine;

public class PlayerData
{
    public static PlayerData instance = new PlayerData();

    public int Coin
    {
        get { return PlayerPrefs.GetInt("Coin", 0); }
        set { PlayerPrefs.SetInt("Coin", value); }
    }
    public int HeadId
    {
        get { return PlayerPrefs.GetInt("HeadId", 0); }
        set { PlayerPrefs.SetInt("HeadId", value); }
    }
}
