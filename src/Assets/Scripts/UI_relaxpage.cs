/*
 * Sets up a screen with a settings button and a time label. Start localizes the button text and
 * font, and the button moves the shared GameSettingCon panel under the Canvas and shows it in
 * KeepEyeSetting mode. SetTime writes a count of seconds into the label as minutes and seconds.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using LitJson;

public class UI_relaxpage : MonoBehaviour
{

    private LitJson.JsonData UIjsondata;

    private void Start()
    {
        UIjsondata = LanguageManager.instance.GetUILanguage();
        if (LanguageManager.instance.GetisArabic())
        {
            // Mirrors the label about Y when the language is Arabic; the else branch resets the
            // rotation so the label is never left mirrored.
            transform.Find("btn_setting/txt_setting").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0f,180,0f);
        }
        else
        {
            transform.Find("btn_setting/txt_setting").GetComponent<RectTransform>().localRotation = Quaternion.identity;
        }
        transform.Find("btn_setting/txt_setting").GetComponent<Text>().font = LanguageManager.instance.GetFont();

        transform.Find("btn_setting/txt_setting").GetComponent<Text>().text = UIjsondata["Close Now"].ToString();
        transform.Find("btn_setting").GetComponent<Button>().onClick.AddListener(delegate {
            AudioManager.instance.PlayButtonSound();
            GameSettingCon.instance.gameObject.transform.SetParent(GameObject.Find("Canvas").transform);
            GameSettingCon.instance.gameObject.transform.localScale = Vector3.one;
            // Zero offsets stretch the panel to fill its anchors under the Canvas.
            GameSettingCon.instance.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            GameSettingCon.instance.GetComponent<RectTransform>().offsetMin = Vector2.zero;
            GameSettingCon.instance.KeepEyeSetting();
            GameSettingCon.instance.gameObject.SetActive(true);
            ADManager.instance.Hidebanner();
        });
    }

    public void SetTime(float time)
    {
        transform.Find("bg_time/txt_time").GetComponent<Text>().text = TransformTimeStyle(time);
    }

    string TransformTimeStyle(float timef)
    {
        // The cast applies to timef before dividing, so fractions are dropped. For example, 125.7
        // gives 2 minutes and 5 seconds, shown as 2:05.
        int minute = (int)timef / 60;
        int second = (int)timef % 60;
        if (second < 10)
        {
            return minute + ":0" + second;
        }
        else
        {
            return minute + ":" + second;
        }
    }
}
