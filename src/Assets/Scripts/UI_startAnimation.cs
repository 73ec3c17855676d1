/*
 * A splash screen that counts launches in PlayerPrefs to turn tips on for the first three runs,
 * then after three seconds prepares the settings panel and loads startscene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_startAnimation : MonoBehaviour
{
    void Awake()
    {
        int gameNum = PlayerPrefs.GetInt("GameTime");
        // GetInt returns 0 for a missing key. Stored values 0, 1 and 2 become 1, 2 and 3 with tips
        // on; from 3 onward the count stays at 3 and tips are off.
        if (gameNum < 3)
        {
            gameNum += 1;
            PlayerPrefs.SetInt("GameTime", gameNum);
            TipsManager.instance.SetisShowTips(true);
        }
        else
        {
            TipsManager.instance.SetisShowTips(false);
        }
    }
    // Use this for initialization
    void Start()
    {
        Invoke("GoHome", 3);
    }

    void GoHome()
    {
        GameManager.instance.transform.Find("GameSetting").gameObject.SetActive(true);
        GameSettingCon.instance.RefreshText();
        GameSettingCon.instance.gameObject.SetActive(false);
        SceneManager.LoadScene("startscene");
    }
}
