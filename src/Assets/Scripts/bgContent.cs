/*
 * Lets the player pick one of fifteen backgrounds from child buttons btn_1 to btn_15, and loads
 * the matching sprite into a "targetbg" Image found three levels up the hierarchy. The field
 * currentColorNum is the only selection state, and every path reads and writes it in a fixed
 * order. MoveBg runs first and reads the old value to slide the previous button back out to x=4.
 * Then the new sprite is set, the new button slides in to x=-14, currentColorNum is updated, and
 * one of three "bg_" sounds plays at random. The four public setchoosebg methods run the same
 * sequence for backgrounds 4, 8, 10 and 12 without the click sound.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using DG;
using System;

public class bgContent : MonoBehaviour
{

    /// <summary>
    /// Holds the number (1 to 15) of the selected background. It starts as 0, so the first
    /// selection always passes the guard, and MoveBg matches no case then, so no button is moved
    /// back.
    /// </summary>
    private int currentColorNum;
    /// <summary>
    /// Prefix of the Resources path, with the number added straight after it: texPath + "7" gives
    /// "Texture/2_bg/bg7". Resources.Load returns null when nothing of type Sprite exists at that
    /// path.
    /// </summary>
    private string texPath = "Texture/2_bg/bg";
    /// <summary>
    /// Holds the last sound index drawn. The initial 1 is always overwritten by Random.Range before
    /// it is read.
    /// </summary>
    private int randomNum = 1;
    // Use this for initialization
    void Start()
    {
        //按钮1
        this.transform.Find("btn_1").GetComponent<Button>().onClick.AddListener(() =>
        {

            // The click sound plays on every press, even when the button is already selected and
            // the guard below skips everything else.
            AudioManager.instance.PlayButtonSound();
            // Pressing the selected button again restarts no tween, reloads no sprite and plays no
            // background sound.
            if (currentColorNum != 1)
            {
                // This call must come before currentColorNum is set below, because MoveBg uses the
                // old value to find the button to return. Example: with 3 selected, pressing btn_1
                // tweens btn_3 back to x=4, then tweens btn_1 to x=-14 and stores 1.
                MoveBg();
                // Walks up three parents from this object, then finds the child "targetbg".
                // Transform.Find returns null if the hierarchy changes so that no child has that
                // name, and the GetComponent call then throws.
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "1");
                // The selected button slides to anchored x=-14 over 0.5 seconds. Buttons that are
                // not selected sit at x=4, where MoveBg puts them back over 0.2 seconds.
                this.transform.Find("btn_1").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                // Stored only after MoveBg and the tweens, so the next selection can move this
                // button back.
                currentColorNum = 1;

                // The int overload of Random.Range leaves out the upper bound, so the result is 1,
                // 2 or 3, and the sound name is "bg_1", "bg_2" or "bg_3".
                randomNum = UnityEngine.Random.Range(1, 4);
                // The sound is chosen by name through AudioManager.instance, and it plays only
                // when the selection actually changes.
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());

            }
        });
        // Repeats the btn_1 sequence for index 2. In each handler the number appears in four
        // places: the guard, the sprite suffix, the button name and the stored value. All four
        // must match, or MoveBg will move the wrong button back later.
        this.transform.Find("btn_2").GetComponent<Button>().onClick.AddListener(() =>
        {

            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 2)
            {
                // As in every handler, this runs before currentColorNum changes so the old button
                // is the one moved back.
                MoveBg();
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "2");
                this.transform.Find("btn_2").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                currentColorNum = 2;

                randomNum = UnityEngine.Random.Range(1, 4);
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
            }
        });
        this.transform.Find("btn_3").GetComponent<Button>().onClick.AddListener(() =>
        {

            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 3)
            {
                MoveBg();
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "3");
                this.transform.Find("btn_3").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                currentColorNum = 3;

                randomNum = UnityEngine.Random.Range(1, 4);
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
            }
        });
        // Handler for background 4. setchoosebg4 below repeats this body without the click sound,
        // so a change to this sequence needs the same change there.
        this.transform.Find("btn_4").GetComponent<Button>().onClick.AddListener(() =>
        {

            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 4)
            {
                MoveBg();
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "4");
                this.transform.Find("btn_4").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                currentColorNum = 4;

                randomNum = UnityEngine.Random.Range(1, 4);
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
            }
        });
        this.transform.Find("btn_5").GetComponent<Button>().onClick.AddListener(() =>
        {

            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 5)
            {
                MoveBg();
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "5");
                this.transform.Find("btn_5").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                currentColorNum = 5;

                randomNum = UnityEngine.Random.Range(1, 4);
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
            }
        });
        this.transform.Find("btn_6").GetComponent<Button>().onClick.AddListener(() =>
        {

            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 6)
            {
                MoveBg();
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "6");
                this.transform.Find("btn_6").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                currentColorNum = 6;

                randomNum = UnityEngine.Random.Range(1, 4);
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
            }
        });
        this.transform.Find("btn_7").GetComponent<Button>().onClick.AddListener(() =>
        {

            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 7)
            {
                MoveBg();
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "7");
                this.transform.Find("btn_7").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                currentColorNum = 7;

                randomNum = UnityEngine.Random.Range(1, 4);
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
            }
        });
        // Handler for background 8, repeated in setchoosebg8.
        this.transform.Find("btn_8").GetComponent<Button>().onClick.AddListener(() =>
        {

            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 8)
            {
                MoveBg();
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "8");
                this.transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                currentColorNum = 8;


                randomNum = UnityEngine.Random.Range(1, 4);
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());

            }
        });
        // Handler for background 9. It is the last handler with a single-digit index.
        this.transform.Find("btn_9").GetComponent<Button>().onClick.AddListener(() =>
        {

            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 9)
            {
                MoveBg();
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "9");
                this.transform.Find("btn_9").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                currentColorNum = 9;

                randomNum = UnityEngine.Random.Range(1, 4);
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());


            }
        });
        // Transform.Find matches whole names, so "btn_10" is found here and "btn_1" never matches
        // it. The sprite path becomes "Texture/2_bg/bg10". setchoosebg10 repeats this handler.
        this.transform.Find("btn_10").GetComponent<Button>().onClick.AddListener(() =>
        {

            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 10)
            {
                MoveBg();
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "10");
                this.transform.Find("btn_10").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                currentColorNum = 10;

                randomNum = UnityEngine.Random.Range(1, 4);
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
            }
        });
        this.transform.Find("btn_11").GetComponent<Button>().onClick.AddListener(() =>
        {

            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 11)
            {
                MoveBg();
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "11");
                this.transform.Find("btn_11").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                currentColorNum = 11;


                randomNum = UnityEngine.Random.Range(1, 4);
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
            }
        });
        // Handler for background 12, repeated in setchoosebg12.
        this.transform.Find("btn_12").GetComponent<Button>().onClick.AddListener(() =>
        {

            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 12)
            {
                MoveBg();
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "12");
                this.transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                currentColorNum = 12;

                randomNum = UnityEngine.Random.Range(1, 4);
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
            }
        });
        this.transform.Find("btn_13").GetComponent<Button>().onClick.AddListener(() =>
        {

            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 13)
            {
                MoveBg();
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "13");
                this.transform.Find("btn_13").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                currentColorNum = 13;

                randomNum = UnityEngine.Random.Range(1, 4);
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
            }
        });
        this.transform.Find("btn_14").GetComponent<Button>().onClick.AddListener(() =>
        {

            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 14)
            {
                MoveBg();
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "14");
                this.transform.Find("btn_14").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                currentColorNum = 14;

                randomNum = UnityEngine.Random.Range(1, 4);
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
            }
        });
        // Handler for background 15, the highest index that MoveBg has a case for.
        this.transform.Find("btn_15").GetComponent<Button>().onClick.AddListener(() =>
        {

            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 15)
            {
                MoveBg();
                this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "15");
                this.transform.Find("btn_15").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
                currentColorNum = 15;

                randomNum = UnityEngine.Random.Range(1, 4);
                AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
            }
        });

    }

    /// <summary>
    /// Returns the previously selected button to its resting position by looking up
    /// currentColorNum. It must be called before that field is overwritten. A value of 0, or any
    /// number outside 1 to 15, matches no case and moves nothing.
    /// </summary>
    void MoveBg()
    {
        // Example: if currentColorNum is 10, only case 10 runs, and btn_10 is killed and tweened
        // to x=4.
        switch (currentColorNum)
        {
            case 1:
                // DOKill(false) stops the running tween on this button without jumping it to its
                // end value. A slide to -14 that is still running from a quick earlier press is
                // stopped where it is, and the tween to 4 starts from that point instead of
                // running alongside it.
                transform.Find("btn_1").GetComponent<RectTransform>().DOKill(false);
                // The resting x of 4 and the 0.2-second duration are the counterparts of the -14
                // and 0.5 seconds used when a button is selected.
                transform.Find("btn_1").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
            case 2:
                transform.Find("btn_2").GetComponent<RectTransform>().DOKill(false);
                transform.Find("btn_2").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
            case 3:
                transform.Find("btn_3").GetComponent<RectTransform>().DOKill(false);
                transform.Find("btn_3").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
            case 4:
                transform.Find("btn_4").GetComponent<RectTransform>().DOKill(false);
                transform.Find("btn_4").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
            case 5:
                transform.Find("btn_5").GetComponent<RectTransform>().DOKill(false);
                transform.Find("btn_5").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
            case 6:
                transform.Find("btn_6").GetComponent<RectTransform>().DOKill(false);
                transform.Find("btn_6").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
            case 7:
                transform.Find("btn_7").GetComponent<RectTransform>().DOKill(false);
                transform.Find("btn_7").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
            case 8:
                transform.Find("btn_8").GetComponent<RectTransform>().DOKill(false);
                transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
            case 9:
                transform.Find("btn_9").GetComponent<RectTransform>().DOKill(false);
                transform.Find("btn_9").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
            // Same steps as the single-digit cases. Each case name has to match the button naming
            // used in Start.
            case 10:
                transform.Find("btn_10").GetComponent<RectTransform>().DOKill(false);
                transform.Find("btn_10").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
            case 11:
                transform.Find("btn_11").GetComponent<RectTransform>().DOKill(false);
                transform.Find("btn_11").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
            case 12:
                transform.Find("btn_12").GetComponent<RectTransform>().DOKill(false);
                transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
            case 13:
                transform.Find("btn_13").GetComponent<RectTransform>().DOKill(false);
                transform.Find("btn_13").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
            case 14:
                transform.Find("btn_14").GetComponent<RectTransform>().DOKill(false);
                transform.Find("btn_14").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
            case 15:
                transform.Find("btn_15").GetComponent<RectTransform>().DOKill(false);
                transform.Find("btn_15").GetComponent<RectTransform>().DOAnchorPosX(4f, 0.2f);
                break;
        }
    }

    /// <summary>
    /// Selects background 4 without a button press. It is the same sequence as the btn_4 handler,
    /// but with no click sound. It returns at once if background 4 is already selected.
    /// </summary>
    public void setchoosebg4()
    {
        if (currentColorNum != 4)
        {
            // As in the handlers, MoveBg runs while currentColorNum still holds the old selection.
            MoveBg();
            this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "4");
            this.transform.Find("btn_4").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
            // Updating the shared field here keeps the buttons in step: if btn_4 is pressed after
            // this call, its handler sees 4 and does nothing.
            currentColorNum = 4;

            // Same draw of 1 to 3 as the handlers, so this path plays a background sound too.
            randomNum = UnityEngine.Random.Range(1, 4);
            AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
        }
    }
    /// <summary>
    /// Selects background 8 in the same way as setchoosebg4, using "bg8" and btn_8.
    /// </summary>
    public void setchoosebg8()
    {
        if (currentColorNum != 8)
        {
            MoveBg();
            this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "8");
            this.transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
            // Stored after the tweens, so the next selection moves btn_8 back to x=4.
            currentColorNum = 8;


            randomNum = UnityEngine.Random.Range(1, 4);
            AudioManager.instance.PlaySound("bg_" + randomNum.ToString());

        }
    }
    /// <summary>
    /// Selects background 10. The two-digit suffix gives the path "Texture/2_bg/bg10" and the
    /// button name "btn_10".
    /// </summary>
    public void setchoosebg10()
    {
        if (currentColorNum != 10)
        {
            MoveBg();
            this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "10");
            this.transform.Find("btn_10").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
            // Once this value is set, MoveBg case 10 is the one that returns btn_10 on the next
            // change.
            currentColorNum = 10;

            randomNum = UnityEngine.Random.Range(1, 4);
            AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
        }
    }
    /// <summary>
    /// Selects background 12, following the same guard, MoveBg, sprite, tween, store and sound
    /// order as the other public setters.
    /// </summary>
    public void setchoosebg12()
    {
        if (currentColorNum != 12)
        {
            MoveBg();
            this.transform.parent.parent.parent.transform.Find("targetbg").GetComponent<Image>().sprite = Resources.Load<Sprite>(texPath + "12");
            this.transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(-14f, 0.5f);
            // With 12 stored, pressing btn_12 or calling this method again does nothing until
            // another background is chosen.
            currentColorNum = 12;

            randomNum = UnityEngine.Random.Range(1, 4);
            AudioManager.instance.PlaySound("bg_" + randomNum.ToString());
        }
    }

}
