/*
 * Drives a row of fourteen texture buttons, btn_1 to btn_14, that choose which texture the drawing
 * surfaces use. A click, SetFirstTex or one of the setTexColor methods passes a name such as
 * texture5 to DrawTexture on the DrawController and the DrawWordController under the
 * great-grandparent, and on a DrawLetterController when one exists. Each of these controllers then
 * gets a new brush_shape. The chosen button slides to anchored x -33, while MoveTex slides the
 * previously chosen one back to -5. currentColorNum is the only shared state: every path calls
 * MoveTex while it still holds the old number, and only then stores the new one.
 */
using UnityEngine;
using DG.Tweening;
/// <summary>
/// The component must sit on the object whose direct children are the btn_ buttons, at least three
/// levels below the object that holds targetPic and word_targetPic.
/// </summary>
public class texContent : MonoBehaviour {
	/// <summary>
	/// Number of the selected button, 1 to 14, matching both its btn_ child and its texture name.
	/// It starts at 0, which matches no button, so on the first selection MoveTex moves nothing.
	/// That first choice, even texture1, is treated as a change.
	/// </summary>
	int currentColorNum;
	string texPath = @"Texture/4_texture/texture";
	
	/// <summary>
	/// Adds one click listener per button, and all fourteen repeat the same steps with only the
	/// number changed. Listeners are attached here once, so a click has no effect before Start
	/// runs, while SetFirstTex and the setTexColor methods work at any time. Every Transform.Find
	/// is repeated on each click rather than cached, so the hierarchy is read as it is at click
	/// time.
	/// </summary>
	void Start () {
		// A name without a slash makes Transform.Find look only at direct children, so btn_1 must
		// be an immediate child of this object, or GetComponent is called on null and throws.
		transform.Find("btn_1").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{
			// The sound plays on every click, even on the button that is already selected, where
			// nothing else happens.
			AudioManager.instance.PlayButtonSound();
			// Reselection guard: clicking the current button skips the redraw, the brush reset and
			// both slide tweens.
			if (currentColorNum != 1) {
				// Must run before currentColorNum is overwritten, because it reads the old number
				// to find which button to send back. With currentColorNum at 0 it does nothing.
				MoveTex();
				
				// transform.parent.parent.parent needs three ancestors, and targetPic/DrawPic must
				// exist under the top one with a DrawController, or this line throws and the later
				// steps are skipped. The texture name carries the same number as the button and
				// goes in with the flag true.
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture1",true);
				// A separate new brush_shape is created for each controller, so the three surfaces
				// do not share one instance.
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				// Same name and brush for the word surface. GetComponent here must find a
				// DrawWordController on word_targetPic/DrawPic, and that object is not checked for
				// null.
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture1",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				// Only the letter surface is optional. When Find returns null, that surface keeps
				// its old texture and brush, while the other two have already switched.
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				// The lookup is repeated after the null check, once per call, so the object must
				// still be found here.
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture1",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					// Slides the chosen button to x -33 over 0.5 seconds. MoveTex returns it to -5
					// when another button is picked. For example, picking btn_1 and then btn_3
					// leaves btn_1 at -5 and btn_3 at -33.
					transform.Find("btn_1").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				// Stored last, after MoveTex has used the previous value.
				currentColorNum = 1;
			}
		});
		// Same steps as btn_1 with texture2. A change to one handler has to be copied to all
		// fourteen, and to SetFirstTex and the setTexColor methods, to keep them behaving alike.
		transform.Find("btn_2").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{
			AudioManager.instance.PlayButtonSound();
			if (currentColorNum != 2) {
				MoveTex();
				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture2",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture2",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture2",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					transform.Find("btn_2").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 2;
			}
		});
		// btn_3 to btn_14 follow the same pattern. Four places carry the number: the guard, the
		// texture name, the button slid out, and the stored value. If they disagree, MoveTex later
		// sends back the wrong button.
		transform.Find("btn_3").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{
			AudioManager.instance.PlayButtonSound();
			if (currentColorNum != 3) {
				MoveTex();
				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture3",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture3",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture3",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					transform.Find("btn_3").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 3;
			}
		});
		// btn_4 does what setTexColor4 does, plus the button sound.
		transform.Find("btn_4").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{
			AudioManager.instance.PlayButtonSound();
			if (currentColorNum != 4) {
				MoveTex();
				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture4",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture4",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture4",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					transform.Find("btn_4").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 4;
			}
		});
		transform.Find("btn_5").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{
			AudioManager.instance.PlayButtonSound();
			if (currentColorNum != 5) {
				MoveTex();
				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture5",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture5",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture5",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					transform.Find("btn_5").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 5;
			}
		});
		transform.Find("btn_6").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{
			AudioManager.instance.PlayButtonSound();
			if (currentColorNum != 6) {
				MoveTex();
				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture6",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture6",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture6",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					transform.Find("btn_6").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 6;
			}
		});
		transform.Find("btn_7").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{
			AudioManager.instance.PlayButtonSound();
			if (currentColorNum != 7) {
				MoveTex();
				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture7",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture7",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture7",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					transform.Find("btn_7").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 7;
			}
		});
		// btn_8 does what setTexColor8 does, plus the button sound.
		transform.Find("btn_8").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{
			AudioManager.instance.PlayButtonSound();
			if (currentColorNum != 8) {
				MoveTex();
				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture8",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture8",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture8",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 8;
			}
		});
		transform.Find("btn_9").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{
			AudioManager.instance.PlayButtonSound();
			if (currentColorNum != 9) {
				MoveTex();
				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture9",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture9",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture9",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					transform.Find("btn_9").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 9;
			}
		});
		transform.Find("btn_10").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{
			AudioManager.instance.PlayButtonSound();
			if (currentColorNum != 10) {
				MoveTex();
				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture10",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture10",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture10",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					transform.Find("btn_10").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 10;
			}
		});
		transform.Find("btn_11").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{
			AudioManager.instance.PlayButtonSound();
			if (currentColorNum != 11) {
				MoveTex();
				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture11",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture11",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture11",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					transform.Find("btn_11").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 11;
			}
		});
		// btn_12 does what setTexColor12 does, plus the button sound.
		transform.Find("btn_12").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{
			AudioManager.instance.PlayButtonSound();
			if (currentColorNum != 12) {
				MoveTex();
				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture12",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture12",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture12",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 12;
			}
		});
		transform.Find("btn_13").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{
			AudioManager.instance.PlayButtonSound();
			if (currentColorNum != 13) {
				MoveTex();
				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture13",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture13",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture13",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					transform.Find("btn_13").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 13;
			}
		});
		// Last button. MoveTex has cases only up to 14, so a btn_15 would also need a case there,
		// or it would stay at -33 after another pick.
		transform.Find("btn_14").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{
			AudioManager.instance.PlayButtonSound();
			if (currentColorNum != 14) {
				MoveTex();
				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture14",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture14",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture14",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					// The number 14 stored here is what the case 14 in MoveTex matches on the next
					// change.
					transform.Find("btn_14").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 14;
			}
		});
	}
	
	/// <summary>
	/// Puts texture1 on the surfaces. Unlike the btn_1 handler, it redraws and resets the brushes
	/// every time, even when texture1 is already selected, and it plays no sound.
	/// </summary>
	public void SetFirstTex(){
		// Same lookups and preconditions as in the click handlers: targetPic and word_targetPic
		// must exist or this throws before any button moves.
		transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture1",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture1",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				// As in the handlers, the letter surface is updated only when it exists.
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture1",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
		// This guard covers only the button movement and the stored number. A second call redraws
		// texture1 again but moves no button.
		if (currentColorNum != 1) {			
				// Sends back whichever button was selected before, using the old currentColorNum.
				MoveTex();		
					// btn_1 slides in only after the previous button has been sent back, matching
					// the order in the click handlers.
					transform.Find("btn_1").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 1;
			}
		
	}
	
	/// <summary>
	/// Slides the button of the current selection back to x -5 over 0.2 seconds. It relies on
	/// currentColorNum still holding the old number. For 0, or any value outside 1 to 14, it falls
	/// to default and moves nothing.
	/// </summary>
	void MoveTex(){
		// Each case names its button directly, so a case number must match its btn_ suffix.
		switch (currentColorNum) {
			case 1:
				// Stops tweens still running on this button without completing them. A -33 slide
				// started by a quick earlier selection then stops where it is and does not run
				// alongside the return to -5.
				transform.Find("btn_1").GetComponent<RectTransform>().DOKill(false);
				// Shorter than the 0.5 second slide out, so the old button returns faster than the
				// new one arrives.
				transform.Find("btn_1").GetComponent<RectTransform>().DOAnchorPosX(-5f, 0.2f);	
				break;
			case 2:
				transform.Find("btn_2").GetComponent<RectTransform>().DOKill(false);
				transform.Find("btn_2").GetComponent<RectTransform>().DOAnchorPosX(-5f, 0.2f);	
				break;
			case 3:
				transform.Find("btn_3").GetComponent<RectTransform>().DOKill(false);
				transform.Find("btn_3").GetComponent<RectTransform>().DOAnchorPosX(-5f, 0.2f);
				break;
			case 4:
				transform.Find("btn_4").GetComponent<RectTransform>().DOKill(false);
				transform.Find("btn_4").GetComponent<RectTransform>().DOAnchorPosX(-5f, 0.2f);
				break;
			case 5:
				transform.Find("btn_5").GetComponent<RectTransform>().DOKill(false);
				transform.Find("btn_5").GetComponent<RectTransform>().DOAnchorPosX(-5f, 0.2f);
				break;
			case 6:
				transform.Find("btn_6").GetComponent<RectTransform>().DOKill(false);
				transform.Find("btn_6").GetComponent<RectTransform>().DOAnchorPosX(-5f, 0.2f);
				break;
			case 7:
				transform.Find("btn_7").GetComponent<RectTransform>().DOKill(false);
				transform.Find("btn_7").GetComponent<RectTransform>().DOAnchorPosX(-5f, 0.2f);
				break;
			case 8:
				transform.Find("btn_8").GetComponent<RectTransform>().DOKill(false);
				transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(-5f, 0.2f);
				break;
			case 9:
				transform.Find("btn_9").GetComponent<RectTransform>().DOKill(false);
				transform.Find("btn_9").GetComponent<RectTransform>().DOAnchorPosX(-5f, 0.2f);
				break;
			case 10:
				transform.Find("btn_10").GetComponent<RectTransform>().DOKill(false);
				transform.Find("btn_10").GetComponent<RectTransform>().DOAnchorPosX(-5f, 0.2f);
				break;
			case 11:
				transform.Find("btn_11").GetComponent<RectTransform>().DOKill(false);
				transform.Find("btn_11").GetComponent<RectTransform>().DOAnchorPosX(-5f, 0.2f);
				break;
			case 12:
				transform.Find("btn_12").GetComponent<RectTransform>().DOKill(false);
				transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(-5f, 0.2f);
				break;
			case 13:
				transform.Find("btn_13").GetComponent<RectTransform>().DOKill(false);
				transform.Find("btn_13").GetComponent<RectTransform>().DOAnchorPosX(-5f, 0.2f);
				break;
			case 14:
				transform.Find("btn_14").GetComponent<RectTransform>().DOKill(false);
				transform.Find("btn_14").GetComponent<RectTransform>().DOAnchorPosX(-5f, 0.2f);
				break;
			// Reached at startup, when currentColorNum is still 0 and no button has moved out yet.
			default:
				break;
		}
	}
	
	
	/// <summary>
	/// Selects texture4 without a click, with the same guard, order and effects as the btn_4
	/// handler but no button sound. A call while 4 is already selected does nothing at all.
	/// </summary>
	public void setTexColor4(){
		if (currentColorNum != 4) {
				MoveTex();				
				// Must come after MoveTex, which has just used the old currentColorNum.
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture4",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());	
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture4",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture4",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
				// Slides btn_4 out only after the redraw, so an exception in a lookup above leaves
				// the buttons and the stored number unchanged.
				transform.Find("btn_4").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 4;
			}
	}
	/// <summary>
	/// Same as setTexColor4, for texture8 and btn_8. A repeat call while 8 is selected changes
	/// nothing.
	/// </summary>
	public void setTexColor8(){
		if (currentColorNum != 8) {
				MoveTex();				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture8",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());	
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture8",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture8",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
				// The stored 8 lets the next change send btn_8 back through case 8 in MoveTex.
				transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 8;
			}
	}
	/// <summary>
	/// Same as setTexColor4, for texture12 and btn_12. A repeat call while 12 is selected changes
	/// nothing.
	/// </summary>
	public void setTexColor12(){
		if (currentColorNum != 12) {
				MoveTex();				
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(@"texture12",true);
				transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());	
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().DrawTexture(@"texture12",true);
				transform.parent.parent.parent.transform.Find("word_targetPic/DrawPic").GetComponent<DrawWordController>().SetBrushShape(new brush_shape());
				if(transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic")!=null){
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().DrawTexture(@"texture12",true);
				transform.parent.parent.parent.transform.Find("letter_targetPic/DrawPic").GetComponent<DrawLetterController>().SetBrushShape(new brush_shape());
					}
					// The stored 12 lets the next change send btn_12 back through case 12 in
					// MoveTex.
					transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(-33f, 0.5f);	
				currentColorNum = 12;
			}
	}
	
}
