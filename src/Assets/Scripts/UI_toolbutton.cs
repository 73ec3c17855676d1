/*
 * Drives the drawing screen's tool bar. Six toggles (pencil, brush, spray, texture, sticker,
 * background) each swap which option panel under Alltool/mask is shown and scrolled, and some
 * switch the drawing controllers on the picture, word and optional letter targets into a matching
 * mode. Every handler looks its objects up by path from the parent transform on each call, so
 * renaming or moving those children breaks it at run time. Five bool fields mark tools whose first
 * selection still owes an animated hint. Start arms them only when TipsManager enables tips, and
 * each handler clears its own flag after one replay. A toggle calls its handler both when switched
 * on and when switched off, and the off branch undoes what the on branch set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class UI_toolbutton : MonoBehaviour
{
    /// <summary>
    /// Each flag stays true until its tool's hint has been replayed once. All of them stay false
    /// when Start does not enable tips, and the brush has no flag or hint.
    /// </summary>
    bool ispencil;
    bool isspray;
    bool istex;
    bool issticker;
	bool isbg;

	/// <summary>
	/// Listeners are attached before the tip check, so the toggles work whether or not hints run. A
	/// wrong child name makes Find return null and the GetComponent call throw.
	/// </summary>
	void Start()
	{
		transform.Find ("btn_pencil").GetComponent<Toggle>().onValueChanged.AddListener(pencilClick);
        transform.Find("btn_brush").GetComponent<Toggle>().onValueChanged.AddListener(brushClick);
		transform.Find ("btn_spray").GetComponent<Toggle> ().onValueChanged.AddListener (sprayClick);
		transform.Find ("btn_tex").GetComponent<Toggle> ().onValueChanged.AddListener (texClick);
		transform.Find ("btn_sticker").GetComponent<Toggle> ().onValueChanged.AddListener (stickerClick);
		transform.Find ("btn_bg").GetComponent<Toggle> ().onValueChanged.AddListener (bgClick);

        // Both TipsManager checks must pass. Then all five hint flags are armed, and the tip is
        // shown and sent on its first slide right away.
        if (TipsManager.instance.GetisShowTips () &&
			TipsManager.instance.Getcolorgame()) {
            ispencil = true;
            isspray = true;
			istex = true;
			issticker = true;
			isbg = true;
            // DOAnchorPosX(60, 1).SetLoops(3) slides the tip to x = 60 over one second, three
            // times, restarting from its start each loop. OnComplete then makes its sprite fully
            // transparent but leaves the object active, so the handlers reset alpha to 255 before
            // replaying it.
            transform.parent.transform.Find("tip").GetComponent<RectTransform>().
			DOAnchorPosX (60, 1).SetLoops(3).
			OnComplete(() => transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0));
            transform.parent.transform.Find("tip").gameObject.SetActive(true);
		}
    }
    
    /// <summary>
    /// Shows the pencil panel and makes it the scroll view's content when turned on; hides it when
    /// turned off.
    /// </summary>
    void pencilClick(bool isOn)
    {
		AudioManager.instance.PlayButtonSound ();
        if(isOn)
        {
			// Pointing ScrollRect.content at the chosen panel makes the shared mask scroll that
			// panel. The following line resets the panel to its start position, so earlier
			// scrolling is not carried over.
			transform.parent.transform.Find ("Alltool/mask").GetComponent<ScrollRect> ().content = 
                transform.parent.transform.Find ("Alltool/mask/pencilContent").GetComponent<RectTransform> ();

			transform.parent.transform.Find ("Alltool/mask/pencilContent").GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (59f, -222.5f, 0);
			transform.parent.transform.Find ("Alltool/mask/pencilContent").GetComponent<pencilContent> ().SetfirstColor ();

			transform.parent.transform.Find ("Alltool/mask/pencilContent").gameObject.SetActive (true);

			AudioManager.instance.SetTool ("pencil");
            // The first pencil selection with tips armed replays the hint. Alpha goes back to 255,
            // and DOKill stops any slide still running from Start or another tool, so two tweens
            // never fight over the position. The tip then restarts from (-209, -150) toward x =
            // 60.
            if (ispencil)
            {
                ispencil = false;

                transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().DOKill();
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().anchoredPosition = new Vector2(-209, -150);
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().
                DOAnchorPosX(60, 1).SetLoops(3).
                OnComplete(() => transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0));
            }
		} else {
			transform.parent.transform.Find ("Alltool/mask/pencilContent").gameObject.SetActive (false);
		}
    }
    
    /// <summary>
    /// Brush follows the pencil pattern but has no hint and changes no mode on the drawing
    /// controllers.
    /// </summary>
    void brushClick(bool isOn)
    {
		AudioManager.instance.PlayButtonSound ();
        if (isOn)
        {           
			transform.parent.transform.Find ("Alltool/mask").GetComponent<ScrollRect> ().content = 
                transform.parent.transform.Find ("Alltool/mask/brushContent").GetComponent<RectTransform> ();

			transform.parent.transform.Find ("Alltool/mask/brushContent").GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (72, -303.5f, 0);
			transform.parent.transform.Find ("Alltool/mask/brushContent").GetComponent<brushContent> ().SetfirstColor ();
			
			transform.parent.transform.Find ("Alltool/mask/brushContent").gameObject.SetActive (true);
				
			AudioManager.instance.SetTool ("brush");
		} else {
			transform.parent.transform.Find ("Alltool/mask/brushContent").gameObject.SetActive (false);
		}
    }
    
    /// <summary>
    /// Spray is the only tool that sets spray mode on the drawing controllers, and switching it off
    /// clears that mode again on each of them.
    /// </summary>
    void sprayClick(bool isOn)
    {
		AudioManager.instance.PlayButtonSound ();
        if (isOn)
        {
            if (isspray)
            {
                isspray = false;

                transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().DOKill();
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().anchoredPosition = new Vector2(-209, -150);
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().
                DOAnchorPosX(60, 1).SetLoops(3).
                OnComplete(() => transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0));
            }

			transform.parent.transform.Find ("Alltool/mask").GetComponent<ScrollRect> ().content = 
                transform.parent.transform.Find ("Alltool/mask/sprayContent").GetComponent<RectTransform> ();

			transform.parent.transform.Find ("Alltool/mask/sprayContent").GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (59, -307.5f, 0);
			transform.parent.transform.Find ("Alltool/mask/sprayContent").GetComponent<sprayContent> ().SetfirstColor ();

			// The picture and word targets are looked up without a null check. letter_targetPic
			// exists only on some screens, so it is tested before use.
			transform.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController>().SetisSpray(true);
			transform.parent.transform.Find ("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetisSpray(true);

			transform.parent.transform.Find ("Alltool/mask/sprayContent").gameObject.SetActive (true);

			if (transform.parent.transform.Find ("letter_targetPic")!= null) {
				transform.parent.transform.Find ("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetisSpray(true);
			}
				
			AudioManager.instance.SetTool ("spray");
		} else {
			transform.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController>().SetisSpray(false);
			transform.parent.transform.Find ("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetisSpray(false);

			transform.parent.transform.Find ("Alltool/mask/sprayContent").gameObject.SetActive (false);

			if (transform.parent.transform.Find ("letter_targetPic")!= null) {
				transform.parent.transform.Find ("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetisSpray(false);
			}
		}
    }
    
    /// <summary>
    /// Texture shows its panel and picks a first texture when on. When off, it hides the panel and
    /// resets the controllers' texture.
    /// </summary>
    void texClick(bool isOn)
    {
		AudioManager.instance.PlayButtonSound ();
        if (isOn)
        {
            if (istex)
            {
                istex = false;

                transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().DOKill();
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().anchoredPosition = new Vector2(-209, -150);
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().
                DOAnchorPosX(60, 1).SetLoops(3).
                OnComplete(() => transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255,255, 255, 0));
            }

			transform.parent.transform.Find ("Alltool/mask").GetComponent<ScrollRect> ().content = 
                transform.parent.transform.Find ("Alltool/mask/texContent").GetComponent<RectTransform> ();

			transform.parent.transform.Find ("Alltool/mask/texContent").GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (39, -559, 0);

			transform.parent.transform.Find ("Alltool/mask/texContent").gameObject.SetActive (true);

			// Unlike the colour panels, the first texture is chosen after the panel has been
			// activated.
			transform.parent.transform.Find ("Alltool/mask/texContent").GetComponent<texContent> ().SetFirstTex ();
			AudioManager.instance.SetTool ("texture");
		} else {
			transform.parent.transform.Find ("Alltool/mask/texContent").gameObject.SetActive (false);

			// On switch-off each present drawing controller gets DrawTexture(string.Empty, false).
			// The picture and word targets are assumed present, while the letter target is checked
			// first.
			transform.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(string.Empty, false);
			transform.parent.transform.Find ("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(string.Empty, false);

			if (transform.parent.transform.Find ("letter_targetPic")!= null) {
				transform.parent.transform.Find ("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(string.Empty, false);
			}
		}
    }

    /// <summary>
    /// On switch-on the drawing controllers are disabled and each placed sticker's BoxCollider2D is
    /// enabled, so input goes to the stickers rather than the canvas. Switch-off reverses both.
    /// </summary>
    void stickerClick(bool isOn)
    {
		AudioManager.instance.PlayButtonSound ();
        if (isOn)
        {
            if (issticker)
            {
                issticker = false;

                transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().DOKill();
                    // This hint starts at the Alltool panel's world position. Its z is then pushed
                    // to -10, and it slides back to anchored (0, 0) three times.
                    transform.parent.transform.Find("tip").transform.position = transform.parent.transform.Find("Alltool").transform.position;
                Vector2 anchoredPosition = transform.parent.transform.Find("tip").GetComponent<RectTransform>().anchoredPosition;
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(anchoredPosition.x, anchoredPosition.y, -10);
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().
                DOAnchorPos(Vector2.zero, 1).SetLoops(3).
                OnComplete((() => transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0)));
            }

			transform.parent.transform.Find ("Alltool/mask").GetComponent<ScrollRect> ().content = 
                transform.parent.transform.Find ("Alltool/mask/stickerContent").GetComponent<RectTransform> ();

			transform.parent.transform.Find ("Alltool/mask/stickerContent").GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (7.5f, -2272, 0);
			
			transform.parent.transform.Find ("Alltool/mask/stickerContent").gameObject.SetActive (true);

			transform.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController>().enabled = false;
			transform.parent.transform.Find ("word_targetPic/DrawPic").GetComponent<DrawWordController>().enabled = false;

			if (transform.parent.transform.Find ("letter_targetPic")!= null) {
				transform.parent.transform.Find ("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().enabled = false;
			}

			transform.parent.transform.Find ("Alltool/mask/stickerContent").GetComponent<stickerContent> ().enabled = true;
			// Iterating a Transform visits its direct children only, so stickers nested deeper
			// keep their collider state.
			foreach (Transform sticker in transform.parent.transform.Find("sticker/complete")) {
                sticker.GetComponent<BoxCollider2D>().enabled = true;
			}
		} else {
			// SetFirstState runs while the panel is still active, before it is hidden. starsticker
			// lives under the grandparent, one level above the other lookups.
			transform.parent.transform.Find ("Alltool/mask/stickerContent").GetComponent<stickerContent> ().SetFirstState ();
			transform.parent.parent.transform.Find("starsticker").gameObject.SetActive(false);
			transform.parent.transform.Find ("Alltool/mask/stickerContent").gameObject.SetActive (false);
					
			transform.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController>().enabled = true;
			transform.parent.transform.Find ("word_targetPic/DrawPic").GetComponent<DrawWordController>().enabled = true;

			if (transform.parent.transform.Find ("letter_targetPic")!= null) {
				transform.parent.transform.Find ("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().enabled = true;
			}

			transform.parent.transform.Find ("Alltool/mask/stickerContent").GetComponent<stickerContent> ().enabled = false;

			foreach (Transform sticker in transform.parent.transform.Find("sticker/complete")) {
                sticker.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
    }
   
    /// <summary>
    /// Background selection blocks drawing the same way stickers do, but it touches no colliders.
    /// </summary>
    void bgClick(bool isOn)
    {
		AudioManager.instance.PlayButtonSound ();
        if (isOn)
        {
			if (isbg)
			{
				isbg = false;

				transform.parent.transform.Find ("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				transform.parent.transform.Find ("tip").GetComponent<RectTransform>().DOKill();
				// The hint is placed on the panel's btn_4 entry. For example, if that puts the tip
				// at anchored (100, 50), it starts at (110, 60) with z = -10. It then bobs its y
				// to 70, because the target is computed from the unshifted y plus 20.
				transform.parent.transform.Find ("tip").transform.position = transform.parent.transform.Find ("Alltool/mask/bgContent/btn_4").transform.position;
				Vector2 anchoredPosition = transform.parent.transform.Find ("tip").GetComponent<RectTransform>().anchoredPosition;
				transform.parent.transform.Find ("tip").GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (anchoredPosition.x + 10, anchoredPosition.y + 10, -10);
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().
				DOAnchorPosY (anchoredPosition.y + 20, 1).SetLoops(3).
				OnComplete((() => transform.parent.transform.Find ("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0)));
			}

			transform.parent.transform.Find ("Alltool/mask").GetComponent<ScrollRect> ().content = 
                transform.parent.transform.Find ("Alltool/mask/bgContent").GetComponent<RectTransform> ();

			transform.parent.transform.Find ("Alltool/mask/bgContent").GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (20, -544, 0);

			transform.parent.transform.Find ("Alltool/mask/bgContent").gameObject.SetActive (true);

			transform.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController>().enabled = false;
			transform.parent.transform.Find ("word_targetPic/DrawPic").GetComponent<DrawWordController>().enabled = false;
			if (transform.parent.transform.Find ("letter_targetPic")!= null) {
				transform.parent.transform.Find ("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().enabled = false;
			}
		} else {
			// Switch-off re-enables every drawing controller that background mode disabled,
			// including the letter target when it exists.
			transform.parent.transform.Find ("Alltool/mask/bgContent").gameObject.SetActive (false);

			transform.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController>().enabled = true;
			transform.parent.transform.Find ("word_targetPic/DrawPic").GetComponent<DrawWordController>().enabled = true;
			if (transform.parent.transform.Find ("letter_targetPic")!= null) {
				transform.parent.transform.Find ("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().enabled = true;
			}
		}
    }

}
