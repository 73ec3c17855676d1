/*
 * Turns locked brush, pencil, spray, texture, sticker and background buttons into reward-ad
 * unlocks. Start gives each lock button a click handler. A click either stores which lock is
 * pending in three shared fields and asks ADManager for a reward ad, or, when that lock's LockCon
 * says no ad can be shown, opens the ad page on the scene Canvas. SetUnlock listens to both reward
 * events of PluginManagerAD; when a lock is pending, it hides that lock object and calls the
 * matching unlock method on the category's content component. OnDestroy removes the two
 * subscriptions made in Start.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every path below is relative to this object's transform, so the component must sit on the panel
/// whose hierarchy holds the mask/...Content groups. Transform.Find returns null for a missing
/// path, and the GetComponent or gameObject access that follows would then throw.
/// </summary>
public class UI_lockmanager : MonoBehaviour {

    /// <summary>
    /// Path of the lock object waiting for a reward, relative to this transform. Empty means
    /// nothing is pending, and SetUnlock uses that to ignore reward events that no click on this
    /// panel started. Only one unlock can be pending at a time: a second click before the reward
    /// arrives overwrites the path, and the first lock stays locked.
    /// </summary>
    string cChoose = string.Empty;
    /// <summary>
    /// Category of the pending lock, which SetUnlock's switch uses to choose the content component.
    /// It is never reset after an unlock, because only cChoose is cleared, so its value matters
    /// only while cChoose is set.
    /// </summary>
    string cType = string.Empty;
    /// <summary>
    /// Item number inside the category, read only together with cType, because the same number
    /// means different items in different groups. With 8, "pencil" calls setPencilColor8, "tex"
    /// calls setTexColor8 and "bg" calls setchoosebg8. Sticker clicks leave it at whatever the last
    /// click set, which changes nothing because no sticker branch reads it.
    /// </summary>
    int num = -1;
    /// <summary>
    /// Registers every click handler once. Each closure follows the same pattern and differs only
    /// in its lock path, category string and number, so a new lockable item needs both a handler
    /// here and, unless it is a sticker, a matching branch in SetUnlock.
    /// </summary>
    void Start () {

        // The video reward and the interstitial reward both go to SetUnlock, so the pending lock
        // is released by whichever event fires first. SetUnlock then clears cChoose, so a second
        // event for the same ad does nothing.
        PluginManagerAD.Instance.OnAdVideoRewardEvent += SetUnlock;
        // Subscribing in Start rather than Awake means reward events raised before this
        // component's first frame are not received.
        PluginManagerAD.Instance.OnAdIntersitialRewardEvent += SetUnlock;
        //brush
        transform.Find("mask/brushContent/btn_5/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            // canshowAd is read from the lock object's LockCon at click time, not at Start, so a
            // change to the flag takes effect on the next click. When it is false, none of the
            // three fields change and no reward ad is requested; instead the ad page opens under
            // the object named Canvas, which GameObject.Find looks up by name among active
            // objects.
            if (transform.Find("mask/brushContent/btn_5/lock").GetComponent<LockCon>().canshowAd)
            {
                // The fields are written before the ad request, so SetUnlock finds this lock as
                // the pending one whenever the reward event arrives, even if the event is raised
                // during the call.
                cChoose = "mask/brushContent/btn_5/lock";
                cType = "brush";
                num = 5;
                // The "free" argument is the same for every button in this class. Which item gets
                // unlocked depends only on the fields just set, not on anything passed with the ad
                // request.
                ADManager.instance.showRewardAd("free");

            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        // Example: with an ad available, this click sets cChoose to
        // "mask/brushContent/btn_10/lock", cType to "brush" and num to 10. After the reward,
        // SetUnlock deactivates that lock object, calls SetBrushColor10 on the brushContent
        // component and clears cChoose.
        transform.Find("mask/brushContent/btn_10/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/brushContent/btn_10/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/brushContent/btn_10/lock";
                cType = "brush";
                num = 10;
                ADManager.instance.showRewardAd("free");

            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        // The brush numbers 5, 10 and 15 set in these handlers are the only values the "brush"
        // case in SetUnlock checks.
        transform.Find("mask/brushContent/btn_15/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/brushContent/btn_15/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/brushContent/btn_15/lock";
                cType = "brush";
                num = 15;
                ADManager.instance.showRewardAd("free");

            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        //pencil
        transform.Find("mask/pencilContent/btn_3/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/pencilContent/btn_3/lock").GetComponent<LockCon>().canshowAd)
            {
                // The pencil numbers 3, 8 and 12 must match the branches of the "pencil" case in
                // SetUnlock. A number with no matching branch would still hide the lock but would
                // call no pencil method.
                cChoose = "mask/pencilContent/btn_3/lock";
                cType = "pencil";
                num = 3;
                ADManager.instance.showRewardAd("free");

            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/pencilContent/btn_8/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/pencilContent/btn_8/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/pencilContent/btn_8/lock";
                cType = "pencil";
                num = 8;
                ADManager.instance.showRewardAd("free");

            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/pencilContent/btn_12/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/pencilContent/btn_12/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/pencilContent/btn_12/lock";
                cType = "pencil";
                num = 12;
                ADManager.instance.showRewardAd("free");

            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        //spray
        transform.Find("mask/sprayContent/btn_2/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/sprayContent/btn_2/lock").GetComponent<LockCon>().canshowAd)
            {
                // The spray locks use 2, 6 and 11, and the "spray" case in SetUnlock checks each
                // of these one by one.
                cChoose = "mask/sprayContent/btn_2/lock";
                cType = "spray";
                num = 2;
                ADManager.instance.showRewardAd("free");

            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/sprayContent/btn_6/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/sprayContent/btn_6/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/sprayContent/btn_6/lock";
                cType = "spray";
                num = 6;
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/sprayContent/btn_11/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/sprayContent/btn_11/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/sprayContent/btn_11/lock";
                cType = "spray";
                num = 11;
                ADManager.instance.showRewardAd("free");

            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        //tex
        transform.Find("mask/texContent/btn_4/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/texContent/btn_4/lock").GetComponent<LockCon>().canshowAd)
            {
                // The texture locks reuse numbers that also occur in other groups (8 and 12 in
                // pencil, 4, 8 and 12 in bg); cType "tex" keeps SetUnlock on texContent.
                cChoose = "mask/texContent/btn_4/lock";
                cType = "tex";
                num = 4;
                ADManager.instance.showRewardAd("free");

            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/texContent/btn_8/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/texContent/btn_8/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/texContent/btn_8/lock";
                cType = "tex";
                num = 8;
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/texContent/btn_12/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/texContent/btn_12/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/texContent/btn_12/lock";
                cType = "tex";
                num = 12;
                ADManager.instance.showRewardAd("free");

            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        //sticker
        transform.Find("mask/stickerContent/sticker5/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker5/lock").GetComponent<LockCon>().canshowAd)
            {
                // The sticker handlers set only the path and the category and leave num alone.
                // SetUnlock's switch has no "sticker" case, so a sticker unlock consists only of
                // deactivating the lock object at this path.
                cChoose = "mask/stickerContent/sticker5/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/stickerContent/sticker7/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker7/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/stickerContent/sticker7/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/stickerContent/sticker12/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker12/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/stickerContent/sticker12/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/stickerContent/sticker16/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker16/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/stickerContent/sticker16/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/stickerContent/sticker19/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker19/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/stickerContent/sticker19/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/stickerContent/sticker25/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker25/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/stickerContent/sticker25/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/stickerContent/sticker29/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker29/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/stickerContent/sticker29/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/stickerContent/sticker34/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker34/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/stickerContent/sticker34/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/stickerContent/sticker35/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker35/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/stickerContent/sticker35/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/stickerContent/sticker36/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker36/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/stickerContent/sticker36/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/stickerContent/sticker37/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker37/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/stickerContent/sticker37/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/stickerContent/sticker39/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker39/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/stickerContent/sticker39/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/stickerContent/sticker41/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker41/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/stickerContent/sticker41/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/stickerContent/sticker42/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker42/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/stickerContent/sticker42/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/stickerContent/sticker44/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/stickerContent/sticker44/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/stickerContent/sticker44/lock";
                cType = "sticker";
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        //bg
        transform.Find("mask/bgContent/btn_4/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/bgContent/btn_4/lock").GetComponent<LockCon>().canshowAd)
            {
                // The four background locks (4, 8, 10 and 12) map to setchoosebg4, 8, 10 and 12 in
                // the "bg" case of SetUnlock.
                cChoose = "mask/bgContent/btn_4/lock";
                cType = "bg";
                num = 4;
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/bgContent/btn_8/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/bgContent/btn_8/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/bgContent/btn_8/lock";
                cType = "bg";
                num = 8;
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/bgContent/btn_10/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/bgContent/btn_10/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/bgContent/btn_10/lock";
                cType = "bg";
                num = 10;
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });
        transform.Find("mask/bgContent/btn_12/lock/btn_lock").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (transform.Find("mask/bgContent/btn_12/lock").GetComponent<LockCon>().canshowAd)
            {
                cChoose = "mask/bgContent/btn_12/lock";
                cType = "bg";
                num = 12;
                ADManager.instance.showRewardAd("free");
            }
            else
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
        });

    }
    /// <summary>
    /// Called by either reward event. If a path is pending, it deactivates that lock object, then
    /// uses cType and num to call the one content method for that item, and finally clears cChoose.
    /// If cChoose is empty, as after Start or after a finished unlock, it only logs.
    /// </summary>
    public void SetUnlock()
    {
        // This log runs on every reward event, including those that find nothing pending.
        Debug.Log("----------------------------RewardAdClosed!!!!---------------");
        // This guard is what keeps rewards from ads that this panel did not request from unlocking
        // anything here.
        if (cChoose != string.Empty)
        {
            // Hiding the lock happens before the switch and for every category. Stickers, and any
            // category and number pair without a branch, are therefore still visually unlocked.
            transform.Find(cChoose).gameObject.SetActive(false);
            // The case strings must match the cType values set in the click handlers exactly. A
            // value with no case falls to default, and only the lock hiding above takes effect.
            switch (cType)
            {
                case "brush":
                    // Each branch fetches the brushContent component again by path and calls the
                    // method named after the number. A num outside 5, 10 and 15 calls nothing.
                    if (num == 5)
                    {
                        transform.Find("mask/brushContent").GetComponent<brushContent>().SetBrushColor5();
                    }
                    else if (num == 10)
                    {
                        transform.Find("mask/brushContent").GetComponent<brushContent>().SetBrushColor10();
                    }
                    else if (num == 15)
                    {
                        transform.Find("mask/brushContent").GetComponent<brushContent>().SetBrushColor15();
                    }
                    break;
                case "pencil":
                    // Same dispatch for pencils on the pencilContent component: 3, 8 and 12 pick
                    // setPencilColor3, 8 and 12.
                    if (num == 3)
                    {
                        transform.Find("mask/pencilContent").GetComponent<pencilContent>().setPencilColor3();
                    }
                    else if (num == 8)
                    {
                        transform.Find("mask/pencilContent").GetComponent<pencilContent>().setPencilColor8();
                    }
                    else if (num == 12)
                    {
                        transform.Find("mask/pencilContent").GetComponent<pencilContent>().setPencilColor12();
                    }
                    break;
                case "spray":
                    // Spray dispatch on the sprayContent component for 2, 6 and 11.
                    if (num == 2)
                    {
                        transform.Find("mask/sprayContent").GetComponent<sprayContent>().setSprayColor2();
                    }
                    else if (num == 6)
                    {
                        transform.Find("mask/sprayContent").GetComponent<sprayContent>().setSprayColor6();
                    }
                    else if (num == 11)
                    {
                        transform.Find("mask/sprayContent").GetComponent<sprayContent>().setSprayColor11();
                    }
                    break;
                case "tex":
                    // Texture dispatch on the texContent component for 4, 8 and 12.
                    if (num == 4)
                    {
                        transform.Find("mask/texContent").GetComponent<texContent>().setTexColor4();
                    }
                    else if (num == 8)
                    {
                        transform.Find("mask/texContent").GetComponent<texContent>().setTexColor8();
                    }
                    else if (num == 12)
                    {
                        transform.Find("mask/texContent").GetComponent<texContent>().setTexColor12();
                    }
                    break;
                case "bg":
                    // Background dispatch on the bgContent component for 4, 8, 10 and 12. This is
                    // the only category with four numbered locks.
                    if (num == 4)
                    {
                        transform.Find("mask/bgContent").GetComponent<bgContent>().setchoosebg4();
                    }
                    else if (num == 8)
                    {
                        transform.Find("mask/bgContent").GetComponent<bgContent>().setchoosebg8();
                    }
                    else if (num == 10)
                    {
                        transform.Find("mask/bgContent").GetComponent<bgContent>().setchoosebg10();
                    }
                    else if (num == 12)
                    {
                        transform.Find("mask/bgContent").GetComponent<bgContent>().setchoosebg12();
                    }
                    break;
                // Sticker unlocks end here, with nothing done beyond hiding the lock.
                default:
                    break;
            }
            // cChoose is cleared only after the content method returns. If that method throws,
            // this line is skipped, cChoose stays set, and the next reward event repeats the same
            // unlock. cType and num are left as they are, since the empty path alone marks the
            // idle state.
            cChoose = string.Empty;
        }

    }
    /// <summary>
    /// Removes both subscriptions added in Start, so later reward events no longer call SetUnlock
    /// on this destroyed component, whose transform lookups would fail.
    /// </summary>
    void OnDestroy()
    {
        PluginManagerAD.Instance.OnAdVideoRewardEvent -= SetUnlock;
        PluginManagerAD.Instance.OnAdIntersitialRewardEvent -= SetUnlock;
    }
}
