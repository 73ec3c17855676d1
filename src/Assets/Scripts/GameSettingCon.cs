/*
 * Drives the parents' settings panel: it switches between the normal and eye-care pages, fills
 * both titles with LanguageManager's text and font, and on quit hides the panel after moving it
 * back under GameManager's object, which survives scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 家长设置面板
/// </summary>
public class GameSettingCon : MonoBehaviour
{
    public static GameSettingCon instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 刷新面板的文字和字体
    /// </summary>
    public void RefreshText()
    {
        // Both titles are found by path on each call, so a panel lacking normal/txt_title or
        // keepeye/txt_title fails here with a null reference.
        transform.Find("normal/txt_title").GetComponent<Text>().text = LanguageManager.instance.GetTargetStr("Settings");
        transform.Find("keepeye/txt_title").GetComponent<Text>().text = LanguageManager.instance.GetTargetStr("Eye Care");
        transform.Find("normal/txt_title").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("keepeye/txt_title").GetComponent<Text>().font = LanguageManager.instance.GetFont();
    }

    /// <summary>
    /// 显示普通设置页
    /// </summary>
    public void normalSetting()
    {
        transform.Find("normal").gameObject.SetActive(true);
        transform.Find("keepeye").gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示护眼设置页
    /// </summary>
    public void KeepEyeSetting()
    {
        transform.Find("normal").gameObject.SetActive(false);
        transform.Find("keepeye").gameObject.SetActive(true);
    }

    /// <summary>
    /// 关闭面板，放回GameManager下以便跨场景保留
    /// </summary>
    public void QuitBtnClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();
        // Reparented under GameManager's object before it is hidden; the banner ad is shown again
        // once the panel closes.
        transform.SetParent(GameManager.instance.transform);
        gameObject.SetActive(false);
        ADManager.instance.Showbanner();
    }
}
