/*
 * Runs a "more" button whose face cycles through fifteen sprites with a flip-in tween every three
 * seconds, plus a panel of seventeen numbered entries that the button opens. Start wires all click
 * handlers once. Opening the panel picks the Chinese or English content from the current language
 * name. Each numbered entry either just closes the panel, when its number equals currentGameNum,
 * or hands the matching bg type to the UI_confirm box on the parent and shows that box. Update
 * drives the sprite cycle from the timer and counter fields, and backMore is the shared close
 * path.
 */
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UI_morebtn : MonoBehaviour
{

    /// <summary>
    /// Seconds since the last sprite swap. Update adds Time.deltaTime until this reaches 3, then
    /// resets it to 0, so any leftover fraction is dropped.
    /// </summary>
    private float timer;
    /// <summary>
    /// Index of the sprite shown on btn_more, kept in the range 1 to 15. It starts at 1, so the
    /// first swap loads sprite 2, not sprite 1.
    /// </summary>
    private int currentBgNum=1;
    /// <summary>
    /// Resources folder prefix. The sprite names are plain numbers, so the loaded path is this
    /// prefix plus currentBgNum, for example Texture/11_more/7.
    /// </summary>
    private string btnbgPath = "Texture/11_more/";
    /// <summary>
    /// Number of the entry that counts as the current one: clicking that entry only closes the
    /// panel instead of asking for confirmation. Because the field is public, a value set in the
    /// Inspector overrides the default of 13.
    /// </summary>
    public int currentGameNum = 13;

    private void Start()
    {
        // The language block is chosen on every click, not once in Start, so a language change
        // made while the panel is closed is picked up the next time it opens.
        transform.Find("btn_more").GetComponent<Button>().onClick.AddListener(delegate
        {
            AudioManager.instance.PlayButtonSound();
            transform.Find("more").gameObject.SetActive(true);
            // Both Chinese variants share one content block; any other language name, including
            // one not listed here, falls through to English.
            if(LanguageManager.instance.GetLanguageName()== "ChineseSimplified" || LanguageManager.instance.GetLanguageName() == "ChineseTraditional")
            {
                transform.Find("more/Rect/Content/Chinese").gameObject.SetActive(true);
                transform.Find("more/Rect/Content/English").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("more/Rect/Content/Chinese").gameObject.SetActive(false);
                transform.Find("more/Rect/Content/English").gameObject.SetActive(true);
            }
        });
        // All seventeen entries follow the same rule and differ only in the number compared and
        // the confirmType passed. Adding an entry needs a child named btn_N under Allbtn, a
        // confirmType value and another block like this one.
        transform.Find("more/Rect/Content/Allbtn/btn_1").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 1)
            {
                backMore();
            }
            else
            {
                // The type is set before the box is activated, so it is already in place when the
                // box becomes active. Both lookups go through the parent, so UI_confirm must be a
                // sibling of this object.
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg1);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        transform.Find("more/Rect/Content/Allbtn/btn_2").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 2)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg2);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        transform.Find("more/Rect/Content/Allbtn/btn_3").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 3)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg3);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        transform.Find("more/Rect/Content/Allbtn/btn_4").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 4)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg4);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        transform.Find("more/Rect/Content/Allbtn/btn_5").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 5)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg5);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        transform.Find("more/Rect/Content/Allbtn/btn_6").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 6)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg6);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        transform.Find("more/Rect/Content/Allbtn/btn_7").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 7)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg7);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        transform.Find("more/Rect/Content/Allbtn/btn_8").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 8)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg8);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        transform.Find("more/Rect/Content/Allbtn/btn_9").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 9)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg9);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        transform.Find("more/Rect/Content/Allbtn/btn_10").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 10)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg10);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        transform.Find("more/Rect/Content/Allbtn/btn_11").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 11)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg11);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        transform.Find("more/Rect/Content/Allbtn/btn_12").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 12)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg12);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        // With the default currentGameNum of 13, this is the entry that only closes the panel.
        transform.Find("more/Rect/Content/Allbtn/btn_13").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 13)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg13);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        transform.Find("more/Rect/Content/Allbtn/btn_14").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 14)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg14);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        transform.Find("more/Rect/Content/Allbtn/btn_15").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 15)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg15);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });

        transform.Find("more/Rect/Content/Allbtn/btn_16").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 16)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg16);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });
        transform.Find("more/Rect/Content/Allbtn/btn_17").GetComponent<Button>().onClick.AddListener(delegate {
            if (currentGameNum == 17)
            {
                backMore();
            }
            else
            {
                transform.parent.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.bg17);
                transform.parent.Find("UI_confirm").gameObject.SetActive(true);
            }
        });

        // The quit button plays the click sound and then closes through backMore, the same path an
        // entry takes when it matches currentGameNum.
        transform.Find("more/btn_quit").GetComponent<Button>().onClick.AddListener(delegate{
            AudioManager.instance.PlayButtonSound();
            backMore();
        });
    }
    private void Update()
    {
        // A swap happens on the first frame at which timer is already at least 3. That frame adds
        // no time, so each cycle lasts three seconds plus one frame.
        if (timer < 3f)
        {
            timer = timer + Time.deltaTime;
        }
        else
        {
            timer = 0f;
            // Wraps after 15, so the sequence runs 1, 2, ..., 15, 1. Sprites named 1 to 15 must
            // exist under btnbgPath; otherwise Resources.Load returns null and the image is left
            // without a sprite.
            if (currentBgNum == 15)
            {
                currentBgNum = 1;
            }
            else
            {
                ++currentBgNum;
            }
            // The sprite is loaded from Resources on every swap rather than cached, and btn_more
            // is looked up by name three times per swap.
            transform.Find("btn_more").GetComponent<Image>().sprite = Resources.Load<Sprite>(btnbgPath + currentBgNum.ToString());
            // Turning the button 90 degrees about Y leaves it edge-on. DOTween then rotates it
            // back to identity over 0.5 seconds, so the new sprite appears to flip in. The tween
            // is shorter than the 3 second period, so one flip ends before the next one starts.
            transform.Find("btn_more").GetComponent<RectTransform>().rotation = Quaternion.Euler(0f, 90f, 0f);
            transform.Find("btn_more").GetComponent<RectTransform>().DORotateQuaternion(Quaternion.identity, 0.5f);
        }
    }
    /// <summary>
    /// Only hides the panel; the numbered entries and language blocks keep their active state until
    /// the panel is opened again.
    /// </summary>
    private void backMore()
    {
        transform.Find("more").gameObject.SetActive(false);
    }

}
