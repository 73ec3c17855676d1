/*
 * Gates outward actions behind an adult check. The user types a birth year on a keypad. If the
 * current year minus that year lies between 16 and 100, the box hides itself and runs the action
 * picked earlier through SetCurrentType, such as opening a store page or asking for a rating. Each
 * time the box is enabled, RefreshText clears the entry and reloads the localized prompts and
 * their font. Awake publishes the component as a static instance so callers can reach it.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using LitJson;
using UnityEngine.UI;
using UnityEngine.Events;

public class UI_confirmBox : MonoBehaviour
{
    /// <summary>
    /// Picks the action run after a passing check. The default, none, matches no case, so a pass
    /// with it only hides the box.
    /// </summary>
    public enum confirmType
    {
        more = 0,
        none = 1,
        evalution,
        train,
        dinosaur,
        bg1,bg2,bg3,bg4,bg5,
        bg6,bg7,bg8,bg9,bg10,
        bg11,bg12,bg13,bg14,bg15,
        bg16,bg17

    }
    /// <summary>
    /// Holds the digits typed so far, at most four. Every keypad listener, the check and
    /// RefreshText share it.
    /// </summary>
    System.Text.StringBuilder date = new System.Text.StringBuilder();
    LitJson.JsonData UIjsondata;
    /// <summary>
    /// Stays none until SetCurrentType is called, so callers must set it before showing the box.
    /// </summary>
    confirmType currentType = confirmType.none;
    /// <summary>
    /// Assigned in Awake, so when several boxes exist, the one that wakes last is the one
    /// referenced.
    /// </summary>
    public static UI_confirmBox instance;
    public void SetCurrentType(confirmType ctype)
    {
        currentType = ctype;
    }
    /// <summary>
    /// Runs on every activation, so a reopened box never shows the previous entry. On the first
    /// activation it runs before Start.
    /// </summary>
    private void OnEnable()
    {
       RefreshText();
    }
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Wires the keypad once. The ten digit buttons differ only in the digit they append, and each
    /// also refreshes txt_date.
    /// </summary>
    void Start () {
		transform.Find("number/btn_1").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioManager.instance.PlayButtonSound();
			// Caps the entry at four digits. Presses beyond that still play the sound but change
			// nothing.
			if (date.Length < 4)
			{
				date.Append("1");
				transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
			}

		});
		transform.Find("number/btn_2").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioManager.instance.PlayButtonSound();
			if (date.Length < 4)
			{
				date.Append("2");
				transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
			}

		});
		transform.Find("number/btn_3").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioManager.instance.PlayButtonSound();
			if (date.Length < 4)
			{
				date.Append("3");
				transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
			}

		});
		transform.Find("number/btn_4").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioManager.instance.PlayButtonSound();
			if (date.Length < 4)
			{
				date.Append("4");
				transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
			}

		});
		transform.Find("number/btn_5").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioManager.instance.PlayButtonSound();
			if (date.Length < 4)
			{
				date.Append("5");
				transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
			}

		});
		transform.Find("number/btn_6").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioManager.instance.PlayButtonSound();
			if (date.Length < 4)
			{
				date.Append("6");
				transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
			}

		});
		transform.Find("number/btn_7").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioManager.instance.PlayButtonSound();
			if (date.Length < 4)
			{
				date.Append("7");
				transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
			}

		});
		transform.Find("number/btn_8").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioManager.instance.PlayButtonSound();
			if (date.Length < 4)
			{
				date.Append("8");
				transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
			}

		});
		transform.Find("number/btn_9").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioManager.instance.PlayButtonSound();
			if (date.Length < 4)
			{
				date.Append("9");
				transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
			}

		});
		transform.Find("number/btn_0").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioManager.instance.PlayButtonSound();
			if (date.Length < 4)
			{
				date.Append("0");
				transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
			}

		});
		transform.Find("number/btn_check").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioManager.instance.PlayButtonSound();
            int d;
            // TryParse leaves d at 0 on an empty entry, so y - d equals the current year and fails
            // the upper bound.
            int.TryParse(date.ToString(), out d);
            var y = int.Parse(System.DateTime.Now.Year.ToString());
            // Worked numbers: a year 30 below the current one gives 30 and passes, while a year 10
            // below gives 10 and fails. A two-digit entry such as 85 gives a difference close to
            // the current year, which is far above 100, so it fails too.
            if (y - d >= 16 && y - d <= 100)
			{
			    // Hides the box before acting. The entry is left as typed until the next OnEnable
			    // clears it.
			    gameObject.SetActive(false);
					switch (currentType)
					{
						case confirmType.more:
						OpenWebPage.instance.OpenPage(url: "http://syvibex.com/apps");
						break;

					case confirmType.dinosaur:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/dinosaur-games-car-drive/idAPP_ID_13?l=zh&ls=1&mt=8");
						break;
					case confirmType.train:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_04");
						break;
					case confirmType.evalution:
						AnalyAdapter.getInstance().rateus();
						break;
					case confirmType.bg1:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_01?mt=8");
						break;
					case confirmType.bg2:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_02?mt=8");
						break;
					case confirmType.bg3:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_03?mt=8");
						break;
					case confirmType.bg4:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_04?mt=8");
						break;
					case confirmType.bg5:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_05?mt=8");
						break;
					case confirmType.bg6:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_06?mt=8");
						break;
					case confirmType.bg7:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_07?mt=8");
						break;
					case confirmType.bg8:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_08?mt=8");
						break;
					case confirmType.bg9:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_09?mt=8");
						break;
					case confirmType.bg10:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_10?mt=8");
						break;
					case confirmType.bg11:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_11?mt=8");
						break;
					case confirmType.bg12:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_12");
						break;
					case confirmType.bg13:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_13");
						break;
					case confirmType.bg14:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_14?mt=8");
						break;
					case confirmType.bg15:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_15?mt=8");
						break;
					case confirmType.bg16:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_16?mt=8");
						break;
					case confirmType.bg17:
						OpenWebPage.instance.OpenPage(url: "https://itunes.apple.com/cn/app/idAPP_ID_17?mt=8");
						break;
                    default:
						break;
				}
			}
			else
			{
				// A failed check clears the whole entry rather than one digit, then plays the
				// wrong-answer sound and shows the empty text.
				date.Remove(0, date.Length);
                AudioManager.instance.PlayWrongButton();
				transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
			}

		});
		transform.Find("number/btn_delete").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioManager.instance.PlayButtonSound();
			// Skips an empty entry, so Remove is never given a negative start index.
			if (date.Length > 0)
			{
				date.Remove(date.Length - 1, 1);
				transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
			}
		});
		transform.Find("number/btn_quit").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioManager.instance.PlayButtonSound();
			// Quitting only deactivates the box; the typed digits stay until RefreshText runs on
			// the next activation.
			gameObject.SetActive(false);
		});
	}

    public void RefreshText()
    {
        // Clears the entry first. It then looks up the three prompts in the UI language table,
        // using their English text as keys, and applies the current language font to each.
        date.Remove(0, date.Length);
        transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
        UIjsondata = LanguageManager.instance.GetUILanguage();
        transform.Find("number/txt_msg1").GetComponent<Text>().text = UIjsondata["Are you a grown-up?"].ToString();
        transform.Find("number/txt_msg2").GetComponent<Text>().text = UIjsondata["Please enter your year of birth."].ToString();
        transform.Find("number/txt_msg3").GetComponent<Text>().text = UIjsondata["Message"].ToString();
        transform.Find("number/txt_msg1").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("number/txt_msg2").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("number/txt_msg3").GetComponent<Text>().font = LanguageManager.instance.GetFont();
    }

}
