/*
 * Shows a four-digit keypad that asks for a birth year and accepts it only if the current year
 * minus the entry is between 16 and 100. Start wires every button once: the digit keys fill a
 * shared buffer, delete trims it, check validates it, and quit gives up. The result reaches the
 * owner only through the onParentAgree and onParentNotAgree actions, which the owner must
 * subscribe to. RefreshText clears the buffer and reapplies the localized prompts and font.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using UnityEngine.Events;

public class ParentalGate : MonoBehaviour {


    /// <summary>
    /// Invoked, if set, when the entered year passes the check; the gate does not close itself, so
    /// the subscriber must remove it.
    /// </summary>
    public UnityAction onParentAgree;
    /// <summary>
    /// Invoked, if set, when the quit button is pressed.
    /// </summary>
    public UnityAction onParentNotAgree;
    /// <summary>
    /// Digits typed so far; every digit handler keeps it at four characters or fewer, and txt_date
    /// is rewritten after each change to mirror it.
    /// </summary>
    System.Text.StringBuilder date = new System.Text.StringBuilder();
    void Start () {
        // All ten digit handlers share one pattern: the click sound always plays, but the digit is
        // appended only while fewer than four are entered, so a fifth press changes nothing.
        transform.Find("number/btn_1").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length<4)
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
            // The TryParse result is ignored; an empty buffer fails to parse and leaves d at 0, so
            // the difference equals the whole current year, exceeds 100 and is rejected.
            int d;
            int.TryParse(date.ToString(), out d);
            // Round-tripping the year through a string yields the same integer as Year itself.
            var y = int.Parse(System.DateTime.Now.Year.ToString());
            // Both bounds are inclusive: an entry exactly 16 or exactly 100 years before the
            // current year passes, and a partial entry such as "19" gives a difference far above
            // 100 and fails.
            if (y-d>=16 && y-d<=100)
            {
                // On success the buffer is left as typed, so the digits remain visible until
                // RefreshText or a new instance clears them.
                if (onParentAgree!=null)
                {
                    onParentAgree();
                }
                
            }
            else
            {
                // A failed check empties the buffer before the wrong-answer sound, so the next
                // attempt starts from no digits.
                date.Remove(0, date.Length);
                AudioManager.instance.PlayWrongButton();
                transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
            }

        });
        transform.Find("number/btn_delete").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            // Delete on an empty buffer only plays the sound.
            if (date.Length>0)
            {
                date.Remove(date.Length-1,1);
                transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_quit").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (onParentNotAgree != null)
            {
                onParentNotAgree();
            }
        });
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Clears any digits left from earlier use, then sets the three message texts from
    /// LanguageManager strings and applies its font.
    /// </summary>
    public void RefreshText()
    {
        date.Remove(0, date.Length);
        transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString(); 
        //Language
        transform.Find("number/txt_msg1").GetComponent<Text>().text = LanguageManager.instance.GetTargetStr("Are you a grown-up?");
        transform.Find("number/txt_msg2").GetComponent<Text>().text = LanguageManager.instance.GetTargetStr("Please enter your year of birth.");
        transform.Find("number/txt_msg3").GetComponent<Text>().text = LanguageManager.instance.GetTargetStr("Message");
        transform.Find("number/txt_msg1").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("number/txt_msg2").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("number/txt_msg3").GetComponent<Text>().font = LanguageManager.instance.GetFont();
    }
}
