/*
 * Holds an in-memory flag for showing tips, and a one-time check, kept in PlayerPrefs, for the
 * colouring page's tool tip.
 */
using UnityEngine;

public class TipsManager
{
    private static TipsManager _instance;
    private bool isShowTips;
    public static TipsManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TipsManager();
            }
            return _instance;
        }
    }

    public void SetisShowTips(bool isShow)
    {
        isShowTips = isShow;
    }

    public bool GetisShowTips()
    {
        return isShowTips;
    }

    /// <summary>
    /// 涂色页的工具提示是否还没显示过，显示一次后不再显示
    /// </summary>
    /// <returns></returns>
    public bool Getcolorgame()
    {
        // An unset key reads as 0, so the first call stores 1 and gives true, and every later
        // call, in this run or a later one, gives false.
        if (PlayerPrefs.GetInt("colorgame") == 0)
        {
            PlayerPrefs.SetInt("colorgame", 1);
            return true;
        }
        return false;
    }
}
