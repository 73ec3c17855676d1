/*
 * Drives an about-us panel whose buttons play the click sound and then copy a WeChat id, dial a
 * phone number, go to WeChat or close panels. The WeChat button is shown only when the "wechat"
 * switch is on.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class UI_AboutUs : MonoBehaviour
{
	void Start ()
	{
		var wcswitch = IapManager.instance.SwitchState(switchid: "wechat");
		transform.Find("btn_wechat").gameObject.SetActive(wcswitch);
	}

	public void WeChatBrnClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();
		// Copies the id and then opens the bg1 child. CloseBgClick hides bg1 again, and its
		// confirm button goes to WeChat.
		IapManager.instance.CopyToClip("LorroFen-Game");
		transform.Find("bg1").gameObject.SetActive(true);
    }

    public void PhoneBrnClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();
        String phoneNumber = "555-0100";
        Application.OpenURL("tel://" + phoneNumber);
    }

    public void MailBrnClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();
    }

    public void QuitBrnClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();
        Destroy(this.gameObject);
    }

	public void ConfirmBtnClick(Button button)
	{
		AudioManager.instance.PlayButtonSound();
		IapManager.instance.GoWechat();
	}

    public void CloseBgClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();
        transform.Find("bg1").gameObject.SetActive(false);
    }
}
