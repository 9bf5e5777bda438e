/*
 * What the game keeps in PlayerPrefs. AdsMode and SikdangMode are purchases: nothing in the game
 * sets them, and 0 means not bought (ads shown, restaurant locked).
 */
using UnityEngine;

public class LocalData
{
    public int GetAdsMode()
    {
        return PlayerPrefs.GetInt("AdsMode");
    }

    public int GetSikdangMode()
    {
        return PlayerPrefs.GetInt("SikdangMode");
    }

    public bool IsCharacterPossible(int n)
    {
        return PlayerPrefs.GetInt("Character" + n) == 1;
    }

    public void SetCharacterPossible(int n)
    {
        PlayerPrefs.SetInt("Character" + n, 1);
    }
}
