/*
 * Runs a palette of fifteen colour pencils, the children btn_1 to btn_15, that set the brush
 * colour for up to three drawing surfaces. A click plays a sound and a spoken colour name. If the
 * colour is not already selected, MovePencil slides the old pencil back, and the new colour goes
 * to the DrawController, the DrawWordController and, if present, the DrawLetterController found
 * under this object's great-grandparent. The clicked pencil then slides out, and its number is
 * stored both in currentColorNum and in GameData. SetfirstColor uses that GameData value to bring
 * the pencil positions back in line and sets a pencil brush shape; setPencilColor3, 8 and 12
 * select fixed colours from code.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Expects this object to hold children named btn_1 to btn_15, each with a Button and a
/// RectTransform, and three levels up an object holding targetPic/DrawPic and
/// word_targetPic/DrawPic, plus letter_targetPic/DrawPic where that panel exists.
/// </summary>
public class pencilContent : MonoBehaviour
{
    /// <summary>
    /// Number (1 to 15) of the pencil now slid out, matching the btn_ suffix; it starts at 0, which
    /// matches no button, so the first selection has nothing to retract and is never skipped by the
    /// "already selected" guards.
    /// </summary>
    int currentColorNum;

    // Use this for initialization
    private void Start()
    {
        // Each handler is added once here and follows the same steps, differing only in its
        // button, voice name, number and colour. The closures use this component's transform, so
        // every lookup runs again at click time.
        transform.Find("btn_1").GetComponent<Button>().onClick.AddListener(() =>
        {
            // Sound and voice play before the guard below, so tapping the pencil that is already
            // selected still says the colour name but changes nothing else.
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("red");
            // Guard against reselecting: without it, MovePencil would retract this same pencil and
            // the slide-out below would then fight that retract.
            if (currentColorNum != 1)
            {
                // Must run before currentColorNum is overwritten, because MovePencil reads it to
                // pick which pencil to retract. For example, with 3 current and btn_1 clicked,
                // btn_3 goes back to x = -2 and btn_1 then slides to -44.
                MovePencil();
                // The lookup climbs three parents from this palette; targetPic/DrawPic must exist
                // with a DrawController there, as this call is not null-checked.
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(232, 39, 86, 255));
                // word_targetPic/DrawPic gets the same colour, so switching between picture and
                // word drawing keeps one brush colour; it is also required to exist.
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(232, 39, 86, 255));
                // The letter panel is optional, so the DrawLetterController is coloured only when
                // this path is found.
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(232, 39, 86, 255));
                }
                // Slides the chosen pencil out to anchored x = -44 over 0.5 s; unselected pencils
                // rest at -2, the position MovePencil returns them to.
                transform.Find("btn_1").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                // Recorded locally so the next selection knows which pencil to retract.
                currentColorNum = 1;
                // Stored in GameData so SetfirstColor can later restore the same pencil position
                // from it.
                GameData.instance.SetColorNum(1);
            }
        });
        // Same sequence as btn_1, here for colour number 2.
        transform.Find("btn_2").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("yellow");
            // A second tap on btn_2 while 2 is current skips everything below.
            if (currentColorNum != 2)
            {
                MovePencil();
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(255,255,25,255));
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(255, 255, 25, 255));
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(255, 255, 25, 255));
                }
                transform.Find("btn_2").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                currentColorNum = 2;
                GameData.instance.SetColorNum(2);
            }
        });
        // Same steps as setPencilColor3 further down, apart from the sound and voice; a colour
        // change for number 3 has to be made in both places.
        transform.Find("btn_3").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("green");
            if (currentColorNum != 3)
            {
                MovePencil();
                // Colour 3 as opaque RGB (60, 180, 75); every colour in this palette uses alpha
                // 255.
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(60, 180, 75, 255));
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(60, 180, 75, 255));
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(60, 180, 75, 255));
                }
                transform.Find("btn_3").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                currentColorNum = 3;
                GameData.instance.SetColorNum(3);
            }
        });
        // Colour number 4 follows the same pattern.
        transform.Find("btn_4").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("blue");
            if (currentColorNum != 4)
            {
                MovePencil();
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(67, 99, 216, 255));
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(67, 99, 216, 255));
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(67, 99, 216, 255));
                }
                transform.Find("btn_4").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                currentColorNum = 4;
                GameData.instance.SetColorNum(4);
            }
        });
        // Colour number 5 follows the same pattern.
        transform.Find("btn_5").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("purple");
            if (currentColorNum != 5)
            {
                MovePencil();
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(145, 30, 180, 255));
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(145, 30, 180, 255));
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(145, 30, 180, 255));
                }
                transform.Find("btn_5").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                currentColorNum = 5;
                GameData.instance.SetColorNum(5);
            }
        });
        // Colour number 6 follows the same pattern.
        transform.Find("btn_6").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("violet");
            if (currentColorNum != 6)
            {
                MovePencil();
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(240, 50, 230, 255));
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(240, 50, 230, 255));
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(240, 50, 230, 255));
                }
                transform.Find("btn_6").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                currentColorNum = 6;
                GameData.instance.SetColorNum(6);
            }
        });
        // Colour number 7 follows the same pattern.
        transform.Find("btn_7").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("cyan");
            if (currentColorNum != 7)
            {
                MovePencil();
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(70, 240, 240, 255));
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(70, 240, 240, 255));
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(70, 240, 240, 255));
                }
                transform.Find("btn_7").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                currentColorNum = 7;
                GameData.instance.SetColorNum(7);
            }
        });
        // Same steps as setPencilColor8, apart from the sound and voice; keep the RGB (189, 246,
        // 12) the same in both.
        transform.Find("btn_8").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("lime");
            if (currentColorNum != 8)
            {
                MovePencil();
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(189, 246, 12, 255));
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(189, 246, 12, 255));
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(189, 246, 12, 255));
                }
                transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                currentColorNum = 8;
                GameData.instance.SetColorNum(8);
            }
        });
        // Colour number 9 follows the same pattern.
        transform.Find("btn_9").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("pink");
            if (currentColorNum != 9)
            {
                MovePencil();
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(255, 5, 137, 255));
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(255, 5, 137, 255));
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(255, 5, 137, 255));
                }
                transform.Find("btn_9").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                currentColorNum = 9;
                GameData.instance.SetColorNum(9);
            }
        });
        // Colour number 10 follows the same pattern.
        transform.Find("btn_10").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("brown");
            if (currentColorNum != 10)
            {
                MovePencil();
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(154, 99, 36, 255));
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(154, 99, 36, 255));
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(154, 99, 36, 255));
                }
                transform.Find("btn_10").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                currentColorNum = 10;
                GameData.instance.SetColorNum(10);
            }
        });
        // Colour number 11 follows the same pattern.
        transform.Find("btn_11").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("black");
            if (currentColorNum != 11)
            {
                MovePencil();
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(12, 12, 12, 255));
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(12, 12, 12, 255));
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(12, 12, 12, 255));
                }
                transform.Find("btn_11").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                currentColorNum = 11;
                GameData.instance.SetColorNum(11);
            }
        });
        // Same steps as setPencilColor12, apart from the sound and voice; both use (255, 255, 255,
        // 255).
        transform.Find("btn_12").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("white");
            if (currentColorNum != 12)
            {
                MovePencil();
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(255, 255, 255, 255));
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(255, 255, 255, 255));
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(255, 255, 255, 255));
                }
                transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                currentColorNum = 12;
                GameData.instance.SetColorNum(12);
            }
        });
        // Colour number 13 follows the same pattern.
        transform.Find("btn_13").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("gray");
            if (currentColorNum != 13)
            {
                MovePencil();
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(128, 128, 128, 255));
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(128, 128, 128, 255));
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(128, 128, 128, 255));
                }
                transform.Find("btn_13").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                currentColorNum = 13;
                GameData.instance.SetColorNum(13);
            }
        });
        // Colour number 14 follows the same pattern.
        transform.Find("btn_14").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("beige");
            if (currentColorNum != 14)
            {
                MovePencil();
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(255, 216, 177, 255));
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(255, 216, 177, 255));
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(255, 216, 177, 255));
                }
                transform.Find("btn_14").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                currentColorNum = 14;
                GameData.instance.SetColorNum(14);
            }
        });
        // Last of the fifteen handlers; a sixteenth pencil would need its own handler here and its
        // own case in MovePencil's switch.
        transform.Find("btn_15").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("orange");
            if (currentColorNum != 15)
            {
                MovePencil();
                this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(245, 130, 49, 255));
                this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(245, 130, 49, 255));
                if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
                {
                    this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(245, 130, 49, 255));
                }
                transform.Find("btn_15").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
                currentColorNum = 15;
                // After this, GameData holds 15, so a later SetfirstColor with currentColorNum
                // already 15 moves nothing.
                GameData.instance.SetColorNum(15);
            }
        });
    }

    /// <summary>
    /// Puts a fresh pencil_shape on each drawing controller, then matches the slid-out pencil to
    /// the number stored in GameData. Only shape and pencil position are handled here: no
    /// SetBrushColor call is made, and GameData is read rather than written.
    /// </summary>
    public void SetfirstColor()
    {
        // Each controller gets its own new pencil_shape instance, not one shared object.
        this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new pencil_shape());
        this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new pencil_shape());
        // Same optional check for the letter panel as in the click handlers.
        if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
        {
            this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new pencil_shape());
        }
        // Moves pencils only when the stored number differs. For example, with currentColorNum 0
        // and GameData holding 5, nothing is retracted (0 has no case) and btn_5 slides to -44.
        // With both at 5, nothing moves.
        if (currentColorNum != GameData.instance.GetColorNum())
        {
            MovePencil();
            // Builds the child name from the stored number, so that number must be 1 to 15 for
            // Find to return a pencil here.
            transform.Find("btn_" + GameData.instance.GetColorNum()).GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
            // Brought in line with GameData so later clicks retract the right pencil.
            currentColorNum = GameData.instance.GetColorNum();
        }
    }
    /// <summary>
    /// Slides the pencil named by currentColorNum back to its rest position, and so must be called
    /// before currentColorNum changes. Every caller in this class does that.
    /// </summary>
    private void MovePencil()
    {
        // The case number is the btn_ suffix: case n handles btn_n. Any value outside 1 to 15,
        // including the starting 0, falls to default and leaves every pencil in place.
        switch (currentColorNum)
        {
            case 1:
                // Stops any tween still running on this pencil, such as its 0.5 s slide-out if the
                // user picks another colour quickly, so it cannot keep pushing the pencil toward
                // -44 while the retract pulls it back.
                transform.Find("btn_1").GetComponent<RectTransform>().DOKill();
                // Retracts to anchored x = -2 over 0.2 s, faster than the 0.5 s slide-out.
                transform.Find("btn_1").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            case 2:
                // Same kill-then-retract pair for btn_2; every case below repeats it for its own
                // button.
                transform.Find("btn_2").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_2").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            case 3:
                // Case 3, which setPencilColor3 can also make current.
                transform.Find("btn_3").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_3").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            case 4:
                transform.Find("btn_4").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_4").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            case 5:
                transform.Find("btn_5").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_5").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            case 6:
                transform.Find("btn_6").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_6").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            case 7:
                transform.Find("btn_7").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_7").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            case 8:
                // Case 8, which setPencilColor8 can also make current.
                transform.Find("btn_8").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            case 9:
                transform.Find("btn_9").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_9").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            case 10:
                transform.Find("btn_10").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_10").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            case 11:
                transform.Find("btn_11").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_11").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            case 12:
                // Case 12, which setPencilColor12 can also make current.
                transform.Find("btn_12").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            case 13:
                transform.Find("btn_13").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_13").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            case 14:
                transform.Find("btn_14").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_14").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            case 15:
                // Case 15 is the highest pencil number that Start and SetfirstColor can set.
                transform.Find("btn_15").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_15").GetComponent<RectTransform>().DOAnchorPosX(-2, 0.2f);
                break;
            // Reached when nothing is selected yet (0), so there is no pencil to retract.
            default:
                break;
        }  
    }
    /// <summary>
    /// Selects green (number 3) from code, with the same steps as the btn_3 handler but without the
    /// button sound or spoken name; calling it while 3 is current does nothing.
    /// </summary>
    public void setPencilColor3()
    {
        // Same guard as the click handlers, so the retract and slide-out never act on the same
        // pencil.
        if (currentColorNum != 3)
        {
            // Retracts the old pencil using the old currentColorNum, before it is set to 3 below.
            MovePencil();
            this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(60, 180, 75, 255));
            this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(60, 180, 75, 255));
            // The letter controller is coloured only where its panel exists.
            if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
            {
                this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(60, 180, 75, 255));
            }
            // Slides btn_3 out the same way a click on it would.
            transform.Find("btn_3").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
            currentColorNum = 3;
            // Saved to GameData so SetfirstColor restores pencil 3.
            GameData.instance.SetColorNum(3);
        }
    }
    /// <summary>
    /// Selects number 8 from code, matching the btn_8 handler minus sound and voice; does nothing
    /// if 8 is already current.
    /// </summary>
    public void setPencilColor8()
    {
        if (currentColorNum != 8)
        {
            // Must come before currentColorNum becomes 8 so the old pencil is the one retracted.
            MovePencil();
            this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(189, 246, 12, 255));
            this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(189, 246, 12, 255));
            // Optional letter panel, checked as elsewhere.
            if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
            {
                this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(189, 246, 12, 255));
            }
            // Slides btn_8 out to -44 over 0.5 s.
            transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
            currentColorNum = 8;
            // Saved so SetfirstColor can restore pencil 8.
            GameData.instance.SetColorNum(8);
        }
    }
    /// <summary>
    /// Selects number 12, opaque white, from code, matching the btn_12 handler minus sound and
    /// voice; does nothing if 12 is already current.
    /// </summary>
    public void setPencilColor12()
    {
        if (currentColorNum != 12)
        {
            // Retracts whichever pencil was current before 12 becomes current.
            MovePencil();
            this.transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(255, 255, 255, 255));
            this.transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushColor(new Color32(255, 255, 255, 255));
            // Optional letter panel, checked as elsewhere.
            if (this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic") != null)
            {
                this.transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushColor(new Color32(255, 255, 255, 255));
            }
            // Slides btn_12 out to -44 over 0.5 s.
            transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(-44, 0.5f);
            currentColorNum = 12;
            // Saved so SetfirstColor can restore pencil 12.
            GameData.instance.SetColorNum(12);
        }
    }
}
