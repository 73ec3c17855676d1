/*
 * Builds the drawing screen for the level chosen in GameData and wires its quit, camera and eraser
 * buttons. Start reads the level type, loads the matching prefab from Resources, clones it as a
 * child named "maingame" under "game" and stretches it to fill that parent. For some level types
 * it also assigns target, outline and word sprites and a particle texture. Every button handler
 * reaches into that clone by the path "game/maingame/...", so the clone's name is the state they
 * all share. The eraser clears a drawing by destroying the clone and building a fresh one through
 * the same switch as Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class maingameCon : MonoBehaviour {
	/// <summary>
	/// First holds the prefab asset returned by Resources.Load, then is reassigned to the scene
	/// clone made from it.
	/// </summary>
	private GameObject go;
	/// <summary>
	/// Enum name of the current level item; used as the screenshot name on quit and camera, and as
	/// part of asset paths.
	/// </summary>
	private string currentName = string.Empty;
	/// <summary>
	/// Folder prefix for sprite lookups. The fruit, food and vegetable branches never set it,
	/// because those prefabs get no sprites assigned here.
	/// </summary>
	private string texPath = string.Empty;
	/// <summary>
	/// Root Resources folder for the level prefabs; every branch appends either an enum name or a
	/// fixed prefab name to it.
	/// </summary>
	private string gamePrefabPath = "GamePrefab/2_maingame/";
	/// <summary>
	/// Resources folder for particle textures, each looked up by the same enum name as the level
	/// item.
	/// </summary>
	private string particleTexPath = "Texture/8_particle/";
	private Texture2D particleTex;

	void  Start (){		
		GameData.instance.SetGameTime ();

		//load level game
		AudioManager.instance.PlayGameBgMusic();
		// Start selects the brush tool; the eraser handler switches it to the pencil.
		AudioManager.instance.SetTool ("brush");
		// Each case appends the item's enum name to a Resources path, so an asset must carry
		// exactly that enum member's name or Resources.Load returns null and the next line fails
		// on it.
		switch (GameData.instance.GetlevelType ()) {
		case GameData.AllLevel.animal:
			// Only animal levels play a spoken name, after the short delay in PlayName.
			StartCoroutine (PlayName ());
			go = Resources.Load (gamePrefabPath + GameData.instance.GetAnimalType ().ToString ()) as GameObject;
			texPath = "Texture/1_animal/";
			// Instantiate clones the loaded asset; from here on go refers to the clone, not the
			// prefab.
			go = Instantiate(go);
			// The handlers below locate children through "game/maingame/...", so this exact name
			// is required.
			go.name = "maingame";
			// SetParent keeps the world position by default, so the next four lines reset the
			// RectTransform to sit at the anchor origin with unit scale.
			go.transform.SetParent(transform.Find("game").transform);
			go.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
			go.GetComponent<RectTransform> ().localScale = Vector3.one;
			// Zeroing both offsets makes the rect cover exactly its anchor area; with stretch
			// anchors on the prefab, the clone fills "game".
			go.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
			go.GetComponent<RectTransform> ().offsetMin = Vector2.zero;

			particleTex = Resources.Load (particleTexPath + GameData.instance.GetAnimalType ()) as Texture2D;
			// sharedMaterial is the material asset itself, so this texture change applies to every
			// renderer using that material, not only this clone.
			go.transform.Find ("drawpartical").GetComponent<Renderer> ().sharedMaterial.SetTexture ("_MainTex", particleTex);
			currentName = GameData.instance.GetAnimalType ().ToString ();
			break;
		case GameData.AllLevel.number:
			go = Resources.Load (gamePrefabPath + "numbergame") as GameObject;
			texPath = "Texture/7_number/";
			go = Instantiate(go);
			go.name = "maingame";
			go.transform.SetParent(transform.Find("game").transform);
			go.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
			go.GetComponent<RectTransform> ().localScale = Vector3.one;
			go.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
			go.GetComponent<RectTransform> ().offsetMin = Vector2.zero;
			// Number, shape and transport levels share one layout: four Images under "drawbox" get
			// sprites from the region, outline, word and wordoutline subfolders of texPath, each
			// named by the item's enum value.
			go.transform.Find ("drawbox/targetPic").GetComponent<Image> ().sprite = Resources.Load<Sprite> (texPath + "region/" + GameData.instance.GetNumberType ().ToString());
			go.transform.Find ("drawbox/outline").GetComponent<Image> ().sprite = Resources.Load<Sprite> (texPath + "outline/" + GameData.instance.GetNumberType ().ToString());
			go.transform.Find ("drawbox/word_targetPic").GetComponent<Image> ().sprite = Resources.Load<Sprite> (texPath + "word/" + GameData.instance.GetNumberType ().ToString());
			go.transform.Find ("drawbox/word_outline").GetComponent<Image> ().sprite = Resources.Load<Sprite> (texPath + "wordoutline/" + GameData.instance.GetNumberType ().ToString());
			particleTex = Resources.Load (particleTexPath + GameData.instance.GetNumberType ()) as Texture2D;
			go.transform.Find ("drawpartical").GetComponent<Renderer> ().sharedMaterial.SetTexture ("_MainTex", particleTex);
			currentName = GameData.instance.GetNumberType ().ToString ();
			break;
		case GameData.AllLevel.shape:
			go = Resources.Load (gamePrefabPath + "shapegame") as GameObject;
			texPath = "Texture/3_shape/";
			go = Instantiate(go);
			go.name = "maingame";
			go.transform.SetParent(transform.Find("game").transform);
			go.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
			go.GetComponent<RectTransform> ().localScale = Vector3.one;
			go.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
			go.GetComponent<RectTransform> ().offsetMin = Vector2.zero;
			go.transform.Find ("drawbox/targetPic").GetComponent<Image> ().sprite
			= Resources.Load<Sprite> (texPath + "region/" + GameData.instance.GetShapeType ().ToString ());
			go.transform.Find ("drawbox/outline").GetComponent<Image> ().sprite 
			= Resources.Load<Sprite> (texPath + "outline/" + GameData.instance.GetShapeType ().ToString ());
			go.transform.Find ("drawbox/word_targetPic").GetComponent<Image> ().sprite
			= Resources.Load<Sprite> (texPath + "word/" + GameData.instance.GetShapeType ().ToString ());
			go.transform.Find ("drawbox/word_outline").GetComponent<Image> ().sprite 
			= Resources.Load<Sprite> (texPath + "wordoutline/" + GameData.instance.GetShapeType ().ToString ());

			// Each particle texture is named like the level item, so the particle effect takes on
			// that item's look.
			particleTex = Resources.Load (particleTexPath + GameData.instance.GetShapeType ()) as Texture2D;
			go.transform.Find ("drawpartical").GetComponent<Renderer> ().sharedMaterial.SetTexture ("_MainTex", particleTex);
			currentName = GameData.instance.GetShapeType ().ToString ();
			break;
		// Fruit, food and vegetable levels have one prefab per item in a subfolder and need no
		// sprite or particle setup here.
		case GameData.AllLevel.fruit:
			go = Resources.Load (gamePrefabPath + "1_fruit/" + GameData.instance.GetFruitType ().ToString ()) as GameObject;
			go = Instantiate(go);
			go.name = "maingame";
			go.transform.SetParent(transform.Find("game").transform);
			go.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
			go.GetComponent<RectTransform> ().localScale = Vector3.one;
			go.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
			go.GetComponent<RectTransform> ().offsetMin = Vector2.zero;
			currentName = GameData.instance.GetFruitType ().ToString ();
			break;
		// Transport sets sprites like number and shape do, but leaves the particle material
		// unchanged.
		case GameData.AllLevel.transport:
			go = Resources.Load (gamePrefabPath + "transportgame") as GameObject;
			texPath= "Texture/10_transport/";
			go = Instantiate(go);
			go.name = "maingame";
			go.transform.SetParent(transform.Find("game").transform);
			go.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
			go.GetComponent<RectTransform> ().localScale = Vector3.one;
			go.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
			go.GetComponent<RectTransform> ().offsetMin = Vector2.zero;
			Debug.Log (texPath + "region/" + GameData.instance.GetTransportType ().ToString ());
			go.transform.Find ("drawbox/targetPic").GetComponent<Image> ().sprite 
			= Resources.Load<Sprite>(texPath + "region/" + GameData.instance.GetTransportType ().ToString ());
			go.transform.Find ("drawbox/outline").GetComponent<Image> ().sprite = Resources.Load<Sprite> (texPath + "outline/" + GameData.instance.GetTransportType ().ToString ()); 
			go.transform.Find ("drawbox/word_targetPic").GetComponent<Image> ().sprite 
			= Resources.Load<Sprite>(texPath + "word/" + GameData.instance.GetTransportType ().ToString ());
			go.transform.Find ("drawbox/word_outline").GetComponent<Image> ().sprite 
			= Resources.Load<Sprite> (texPath + "wordoutline/" + GameData.instance.GetTransportType ().ToString ());
			currentName = GameData.instance.GetTransportType ().ToString ();
			break;
		case GameData.AllLevel.food:
			go = Resources.Load (gamePrefabPath + "2_food/" + GameData.instance.GetFoodType().ToString ()) as GameObject;
			go = Instantiate(go);
			go.name = "maingame";
			go.transform.SetParent(transform.Find("game").transform);
			go.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
			go.GetComponent<RectTransform> ().localScale = Vector3.one;
			go.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
			go.GetComponent<RectTransform> ().offsetMin = Vector2.zero;
			currentName = GameData.instance.GetFoodType ().ToString ();
			break;
		case GameData.AllLevel.vegetable:
			go = Resources.Load (gamePrefabPath + "3_vegetable/" + GameData.instance.GetVegetableType().ToString ()) as GameObject;
			go = Instantiate(go);
			go.name = "maingame";
			go.transform.SetParent(transform.Find("game").transform);
			go.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
			go.GetComponent<RectTransform> ().localScale = Vector3.one;
			go.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
			go.GetComponent<RectTransform> ().offsetMin = Vector2.zero;
			currentName = GameData.instance.GetVegetableType ().ToString ();
			break;
		// An unmatched level type builds nothing under "game", and currentName stays empty.
		default:
			break;
		}

		//quitbtn
		transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(() => {
			AudioManager.instance.PlayButtonSound();
			AudioManager.instance.PlayBgMusic();
			GameData.instance.SetColorNum(1);
			transform.Find("game/maingame/bg").gameObject.SetActive(false);
			transform.Find("game/maingame/bg_box").gameObject.SetActive(false);
			transform.Find("btn_quit").gameObject.SetActive(false);
			transform.Find("btn_eraser").gameObject.SetActive(false);
			transform.Find("btn_camera").gameObject.SetActive(false);
			transform.Find ("game/maingame/drawbox/Alltool").gameObject.SetActive (false);
			transform.Find ("game/maingame/drawbox/tip").gameObject.SetActive (false);
			transform.Find ("game/maingame/drawbox/alltoolBtn").gameObject.SetActive (false);
			transform.Find ("game/maingame/drawpartical").gameObject.SetActive (false);
			transform.Find("game/maingame/starsticker").gameObject.SetActive (false);
			ScreenShotCon.instance.CaptureByCamera(Camera.main, new Rect (0, 0, Screen.width, Screen.height), currentName);
			SceneManager.LoadScene("chooselevel");
		});

		//camerabtn
		transform.Find("btn_camera").GetComponent<Button>().onClick.AddListener(() => {
			AudioManager.instance.PlaySound ("camera");
			// The tip's visibility is read before hiding so it can be restored to that state
			// later, rather than forced on.
			bool tipShown = transform.Find ("game/maingame/drawbox/tip").gameObject.activeSelf;
			transform.Find("game/maingame/bg").gameObject.SetActive(false);
			transform.Find("game/maingame/bg_box").gameObject.SetActive(false);
			transform.Find("btn_quit").gameObject.SetActive(false);
			transform.Find("btn_eraser").gameObject.SetActive(false);
			transform.Find("btn_camera").gameObject.SetActive(false);
			transform.Find ("game/maingame/drawbox/Alltool").gameObject.SetActive (false);
			transform.Find ("game/maingame/drawbox/alltoolBtn").gameObject.SetActive (false);
			transform.Find ("game/maingame/drawpartical").gameObject.SetActive (false);
			transform.Find("game/maingame/starsticker").gameObject.SetActive (false);
			transform.Find ("game/maingame/drawbox/tip").gameObject.SetActive (false);
			ScreenShotCon.instance.CaptureByCamera(Camera.main, new Rect (0, 0, Screen.width, Screen.height), currentName);
			// GetShotTex returns the texture from the capture just made, so it must follow
			// CaptureByCamera.
			Texture2D shotTex = ScreenShotCon.instance.GetShotTex ();
			// The sprite covers the whole texture with a centered pivot, e.g. a 1024x768 shot
			// becomes a 1024x768 sprite pivoting at (512, 384).
			transform.Find ("shotbg/targetTex/shotTex").GetComponent<Image> ().sprite = Sprite.Create (shotTex, new Rect (0, 0, shotTex.width, shotTex.height), new Vector2(0.5f, 0.5f)); 
			transform.Find ("shotbg").gameObject.SetActive (true);
			// The local time string becomes the saved photo's name, giving each save its own name.
			string MyTime =System.DateTime.Now.ToString("yyyyMMddHHmmsss");
			// This second capture runs while the overlays are still hidden, before the controls
			// below are turned back on.
			ScreenShotCon.instance.ShotTexSaveToPhoto(Camera.main, new Rect (0, 0, Screen.width, Screen.height), MyTime);
			transform.Find("game/maingame/bg").gameObject.SetActive(true);
			transform.Find("game/maingame/bg_box").gameObject.SetActive(true);
			transform.Find("btn_quit").gameObject.SetActive(true);
			transform.Find("btn_eraser").gameObject.SetActive(true);
			transform.Find("btn_camera").gameObject.SetActive(true);
			transform.Find ("game/maingame/drawbox/Alltool").gameObject.SetActive (true);
			transform.Find ("game/maingame/drawbox/alltoolBtn").gameObject.SetActive (true);
			transform.Find ("game/maingame/drawpartical").gameObject.SetActive (true);
			transform.Find ("game/maingame/drawbox/tip").gameObject.SetActive (tipShown);
			// Each DOTween step starts only in the previous step's OnComplete. The panel rises to
			// y=130 over 1s, returns to 0 over 1s, fades its Image alpha to 1 over 0.5s, plays a
			// sound, then drops to y=-893 over 1s. The chain takes about 3.5 seconds in all.
			transform.Find ("shotbg").GetComponent<RectTransform> ().DOAnchorPosY (130, 1f).OnComplete (() => {
				transform.Find ("shotbg").GetComponent<RectTransform> ().DOAnchorPosY (0, 1f).OnComplete (() => {
					transform.Find ("shotbg").GetComponent<Image> ().DOFade (1, 0.5f).OnComplete (() => {
						AudioManager.instance.PlaySound ("camera_1");
						transform.Find ("shotbg").GetComponent<RectTransform> ().DOAnchorPosY (-893, 1f).OnComplete (() => {
							transform.Find ("shotbg").gameObject.SetActive (false);
							// The position is reset after the panel is hidden, so the next camera
							// press starts the chain from the origin.
							transform.Find ("shotbg").GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
						});
					});
				});
			});
		});

		//eraserbtn
		transform.Find("btn_eraser").GetComponent<Button>().onClick.AddListener(() => {
			AudioManager.instance.PlayButtonSound();
			AudioManager.instance.PlaySound ("eraser");
			AudioManager.instance.SetTool ("pencil");
			StartCoroutine (showStar ());
			// Unity's Destroy takes effect at the end of the frame, so the new clone is created
			// while the old one still exists for the rest of this frame.
			Destroy(transform.Find("game/maingame").gameObject);
			// Each case rebuilds the clone the same way Start does. Unlike Start, it does not
			// replay the animal name or set a particle texture.
			switch(GameData.instance.GetlevelType())
			{
			case GameData.AllLevel.animal:
				go = Resources.Load (gamePrefabPath + GameData.instance.GetAnimalType ().ToString()) as GameObject;
				texPath = "Texture/1_animal/";
				go = Instantiate(go);
				go.name = "maingame";
				go.transform.SetParent(transform.Find("game").transform);
				go.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
				go.GetComponent<RectTransform> ().localScale = Vector3.one;
				go.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
				go.GetComponent<RectTransform> ().offsetMin = Vector2.zero;
				currentName = GameData.instance.GetAnimalType ().ToString ();
				break;
			case GameData.AllLevel.number:
				go = Resources.Load (gamePrefabPath + "numbergame") as GameObject;
				texPath = "Texture/7_number/";
				go = Instantiate(go);
				go.name = "maingame";
				go.transform.SetParent(transform.Find("game").transform);
				go.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
				go.GetComponent<RectTransform> ().localScale = Vector3.one;
				go.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
				go.GetComponent<RectTransform> ().offsetMin = Vector2.zero;
				go.transform.Find ("drawbox/targetPic").GetComponent<Image> ().sprite = Resources.Load<Sprite> (texPath + "region/" + GameData.instance.GetNumberType ().ToString());
				go.transform.Find ("drawbox/outline").GetComponent<Image> ().sprite = Resources.Load<Sprite> (texPath + "outline/" + GameData.instance.GetNumberType ().ToString());
				go.transform.Find ("drawbox/word_targetPic").GetComponent<Image> ().sprite = Resources.Load<Sprite> (texPath + "word/" + GameData.instance.GetNumberType ().ToString());
				go.transform.Find ("drawbox/word_outline").GetComponent<Image> ().sprite = Resources.Load<Sprite> (texPath + "wordoutline/" + GameData.instance.GetNumberType ().ToString());
				currentName = GameData.instance.GetNumberType ().ToString ();
				break;
			case GameData.AllLevel.shape:
				go = Resources.Load (gamePrefabPath + "shapegame") as GameObject;
				texPath = "Texture/3_shape/";
				go = Instantiate(go);
				go.name = "maingame";
				go.transform.SetParent(transform.Find("game").transform);
				go.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
				go.GetComponent<RectTransform> ().localScale = Vector3.one;
				go.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
				go.GetComponent<RectTransform> ().offsetMin = Vector2.zero;
				go.transform.Find ("drawbox/targetPic").GetComponent<Image> ().sprite
				= Resources.Load<Sprite> (texPath + "region/" + GameData.instance.GetShapeType ().ToString ());
				go.transform.Find ("drawbox/outline").GetComponent<Image> ().sprite 
				= Resources.Load<Sprite> (texPath + "outline/" + GameData.instance.GetShapeType ().ToString ());
				go.transform.Find ("drawbox/word_targetPic").GetComponent<Image> ().sprite
				= Resources.Load<Sprite> (texPath + "word/" + GameData.instance.GetShapeType ().ToString ());
				go.transform.Find ("drawbox/word_outline").GetComponent<Image> ().sprite 
				= Resources.Load<Sprite> (texPath + "wordoutline/" + GameData.instance.GetShapeType ().ToString ());
				currentName = GameData.instance.GetShapeType ().ToString ();
				break;
			case GameData.AllLevel.fruit:
				go = Resources.Load (gamePrefabPath + "1_fruit/" + GameData.instance.GetFruitType ().ToString ()) as GameObject;
				go = Instantiate(go);
				go.name = "maingame";
				go.transform.SetParent(transform.Find("game").transform);
				go.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
				go.GetComponent<RectTransform> ().localScale = Vector3.one;
				go.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
				go.GetComponent<RectTransform> ().offsetMin = Vector2.zero;
				currentName = GameData.instance.GetFruitType ().ToString ();
				break;
			case GameData.AllLevel.transport:
				go = Resources.Load (gamePrefabPath + "transportgame") as GameObject;
				texPath= "Texture/10_transport/";
				go = Instantiate(go);
				go.name = "maingame";
				go.transform.SetParent(transform.Find("game").transform);
				go.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
				go.GetComponent<RectTransform> ().localScale = Vector3.one;
				go.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
				go.GetComponent<RectTransform> ().offsetMin = Vector2.zero;
				go.transform.Find ("drawbox/targetPic").GetComponent<Image> ().sprite 
				= Resources.Load<Sprite>(texPath + "region/" + GameData.instance.GetTransportType ().ToString ());
				go.transform.Find ("drawbox/outline").GetComponent<Image> ().sprite = Resources.Load<Sprite> (texPath + "outline/" + GameData.instance.GetTransportType ().ToString ()); 
				go.transform.Find ("drawbox/word_targetPic").GetComponent<Image> ().sprite 
				= Resources.Load<Sprite>(texPath + "word/" + GameData.instance.GetTransportType ().ToString ());
				go.transform.Find ("drawbox/word_outline").GetComponent<Image> ().sprite 
				= Resources.Load<Sprite> (texPath + "wordoutline/" + GameData.instance.GetTransportType ().ToString ());
				currentName = GameData.instance.GetTransportType ().ToString ();
				break;
			case GameData.AllLevel.food:
				go = Resources.Load (gamePrefabPath + "2_food/" + GameData.instance.GetFoodType ().ToString ()) as GameObject;
				go = Instantiate(go);
				go.name = "maingame";
				go.transform.SetParent(transform.Find("game").transform);
				go.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
				go.GetComponent<RectTransform> ().localScale = Vector3.one;
				go.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
				go.GetComponent<RectTransform> ().offsetMin = Vector2.zero;
				currentName = GameData.instance.GetFoodType ().ToString ();
				break;
			case GameData.AllLevel.vegetable:
				go = Resources.Load (gamePrefabPath + "3_vegetable/" + GameData.instance.GetVegetableType ().ToString ()) as GameObject;
				go = Instantiate(go);
				go.name = "maingame";
				go.transform.SetParent(transform.Find("game").transform);
				go.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
				go.GetComponent<RectTransform> ().localScale = Vector3.one;
				go.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
				go.GetComponent<RectTransform> ().offsetMin = Vector2.zero;
				currentName = GameData.instance.GetVegetableType ().ToString ();
				break;
			default:
				break;
			}
		});

		//closeshotbg
		transform.Find("shotbg/btn_closephoto").GetComponent<Button>().onClick.AddListener(() => {});
	}

	/// <summary>
	/// Waits half a second, then asks the AudioManager for the English voice named after the
	/// current animal enum value.
	/// </summary>
	private IEnumerator PlayName()
	{
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance.PlayEnglishVoice (GameData.instance.GetAnimalType ().ToString());
	}

	/// <summary>
	/// Shows the "star" child, waits two seconds, then hides it again; the eraser starts this
	/// coroutine each time it is pressed.
	/// </summary>
	IEnumerator showStar(){
		transform.Find ("star").gameObject.SetActive (true);
		yield return new WaitForSeconds (2);
		transform.Find ("star").gameObject.SetActive (false);
	}
}
