/*
 * Lazily created singleton that stores the current sticker name and includes a one-day time check.
 */
using System;
using UnityEngine;

public class LevelManager
{
    private static LevelManager _instance;
    private string currentsticker = string.Empty;
    public static LevelManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LevelManager();
            }
            return _instance;
        }
    }
    public void Setcurrentsticker(string name)
    {
        currentsticker = name;
    }

    public void IsBuyFullVersion()
    {
       
    }
    /// <summary>
    /// Opposite of GameData's check: true only when the stored time is less than a day old, and
    /// false for an empty string.
    /// </summary>
    private bool CalculateTime(string time)
    {
        if (time == string.Empty)
            return false;
        TimeSpan ts1 = DateTime.Now - Convert.ToDateTime(time);
        if (ts1.Days < 1)
        {
            return true;
        }
        else
            return false;
    }

}
