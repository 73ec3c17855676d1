/*
 * Loads all UI strings from one JSON resource and tracks the active language: its string table,
 * its font, whether it is Arabic, and which voice folder AudioManager should load from. The lazily
 * created singleton loads the JSON and selects Simplified Chinese on first access, so reaching
 * instance also touches AudioManager.instance. After that, setLanguage swaps the active table and
 * font, and GetTargetStr looks up keys in the active table.
 */
using LitJson;
using UnityEngine;

public class LanguageManager
{
    private static LanguageManager _instance;
    private Font CurrentFont;
    /// <summary>
    /// Parsed root of UI_Language; each language's strings sit at Language[0][name][0].
    /// </summary>
    private JsonData UIjd;
    /// <summary>
    /// Table for the current language; GetTargetStr reads from it.
    /// </summary>
    private JsonData currentUILanguage;
    private string CurrentLanguageName = string.Empty;
    private bool isArabic;

    public static LanguageManager instance
    {
        get
        {
            if (_instance == null)
            {
                // Creation and LoadLanguage happen together, so any instance handed out already
                // has a table and font selected.
                _instance = new LanguageManager();
                _instance.LoadLanguage();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 读取预制体语言
    /// </summary>
    public void LoadLanguage()
    {

        // Resources.Load finds the asset by path without its extension. The whole file is parsed
        // once and kept in UIjd for later switches.
        UIjd = JsonMapper.ToObject(Resources.Load<TextAsset>("Language/UI_Language").text);
        // Simplified Chinese is the starting language until setLanguage is called with another
        // name.
        setLanguage("ChineseSimplified");
    }

    /// <summary>
    /// 设置当前语言
    /// </summary>
    /// <param name="country"></param>
    public void setLanguage(string country)
    {
        // The name is stored even when no case matches; in that case the default branch leaves the
        // previous table, font and voice path in place.
        CurrentLanguageName = country;
        switch (country)
        {
            //英语
            case "English":
                // Each case reads its own table from the JSON. The font and voice path per case do
                // not always follow the language name; for example, Portuguese uses the English
                // font and English voices.
                currentUILanguage = UIjd["Language"][0]["English"][0];
                CurrentFont = Resources.Load("Font/English") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            //葡萄牙语
            case "Portuguese":
                currentUILanguage = UIjd["Language"][0]["Portuguese"][0];
                CurrentFont = Resources.Load("Font/English") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            //法语
            case "French":
                currentUILanguage = UIjd["Language"][0]["French"][0];
                CurrentFont = Resources.Load("Font/English") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            //德语
            case "German":
                currentUILanguage = UIjd["Language"][0]["German"][0];
                CurrentFont = Resources.Load("Font/English") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            //西班牙语
            case "Spanish":
                currentUILanguage = UIjd["Language"][0]["Spanish"][0];
                CurrentFont = Resources.Load("Font/English") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            //俄语
            case "Russian":
                currentUILanguage = UIjd["Language"][0]["Russian"][0];
                // Russian, Korean, Arabic and the two Chinese variants load their own fonts; the
                // other languages share the English font.
                CurrentFont = Resources.Load("Font/Russian") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            //意大利语
            case "Italian":
                currentUILanguage = UIjd["Language"][0]["Italian"][0];
                CurrentFont = Resources.Load("Font/English") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            //简体中文
            case "ChineseSimplified":
                currentUILanguage = UIjd["Language"][0]["ChineseSimplified"][0];
                CurrentFont = Resources.Load("Font/ChineseSimplified") as Font;
                // Both Chinese variants use the Simplified Chinese voice path; every other
                // language uses the English voices.
                AudioManager.instance.SetVoiceLoadPath("ChineseSimplified");
                break;
            //繁体中文
            case "ChineseTraditional":
                currentUILanguage = UIjd["Language"][0]["ChineseTraditional"][0];
                CurrentFont = Resources.Load("Font/ChineseTraditional") as Font;
                AudioManager.instance.SetVoiceLoadPath("ChineseSimplified");
                break;
            //韩语
            case "Korean":
                currentUILanguage = UIjd["Language"][0]["Korean"][0];
                CurrentFont = Resources.Load("Font/Korean") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            //荷兰语
            case "Dutch":
                currentUILanguage = UIjd["Language"][0]["Dutch"][0];
                CurrentFont = Resources.Load("Font/English") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            //日语
            case "Japanese":
                currentUILanguage = UIjd["Language"][0]["Japanese"][0];
                CurrentFont = Resources.Load("Font/English") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            //阿拉伯语
            case "Arabic":
                currentUILanguage = UIjd["Language"][0]["Arabic"][0];
                CurrentFont = Resources.Load("Font/Arabic") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            default:
                break;
        }

        // This check sits outside the switch, so an unknown name also clears the flag.
        if (country == "Arabic")
        {
            isArabic = true;
        }
        else
        {
            isArabic = false;
        }
    }

    /// <summary>
    /// 设置初始语言
    /// </summary>
    private void SetInitializeLanguage()
    {
        // Application.systemLanguage is an enum, so ToString gives names such as Korean or
        // Japanese. Only Simplified Chinese, Traditional Chinese and Japanese get a non-English UI
        // here, with Traditional Chinese mapped to the Simplified table. Korean, the European
        // languages and anything unlisted fall back to English.
        switch (Application.systemLanguage.ToString())
        {
            case "English":
                setLanguage("English");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "ChineseSimplified":
                setLanguage("ChineseSimplified");
                AudioManager.instance.SetVoiceLoadPath("ChineseSimplified");
                break;
            case "ChineseTraditional":
                setLanguage("ChineseSimplified");
                AudioManager.instance.SetVoiceLoadPath("ChineseSimplified");
                break;
            case "Korean":
                setLanguage("English");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Portuguese":
                setLanguage("English");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "French":
                setLanguage("English");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "German":
                setLanguage("English");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Spanish":
                setLanguage("English");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Russian":
                setLanguage("English");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Italian":
                setLanguage("English");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Dutch":
                setLanguage("English");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Japanese":
                setLanguage("Japanese");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            default:
                setLanguage("English");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
        }
    }

    /// <summary>
    /// 获取当前的字体
    /// </summary>
    /// <returns></returns>
    public Font GetFont()
    {
        return CurrentFont;
    }

    public bool GetisArabic()
    {
        return isArabic;
    }

    /// <summary>
    /// 获取当前UI语言
    /// </summary>
    /// <returns></returns>
    public JsonData GetUILanguage()
    {
        return currentUILanguage;
    }

    /// <summary>
    /// 获取当前语言的名字
    /// </summary>
    /// <returns></returns>
    public string GetLanguageName()
    {
        return CurrentLanguageName;
    }

    public JsonData GetEnglishLanguage()
    {
        // Reads the English table directly, whatever language is active.
        return UIjd["Language"][0]["English"][0];
    }

    /// <summary>
    /// 根据key值匹配语言
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public string GetTargetStr(string str)
    {
        // ContainsKey avoids indexing a missing key. A key absent from the current table returns
        // an empty string, not the English text.
        if (currentUILanguage.ContainsKey(str))
            return currentUILanguage[str].ToString();
        else
            return string.Empty;
    }
}
