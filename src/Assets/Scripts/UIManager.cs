/*
 * Serves as a shared, scene-persistent helper for UI: it opens panels from prefabs under a given
 * canvas, blocks and restores UI input, and measures the visible world area of the main camera.
 * Every panel prefab is loaded once and cached in a static field. The parental gate, settings and
 * gold panels are kept in static fields and reused while they exist. The other panels are created
 * fresh on each call. Locking and unlocking both work by toggling the scene object named
 * "EventSystem" from coroutines on this component.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;


public class UIManager : MonoBehaviour {

    public static readonly float LevelUpTime = 2f;
    public static readonly float PeriodUpTime = 2f;

    private static UIManager _instance;
    /// <summary>
    /// The first read with no instance makes a new GameObject with this component. Awake runs
    /// inside AddComponent while isAwakeInit still has its default true, so that object also gets
    /// DontDestroyOnLoad; the flag is cleared only afterwards.
    /// </summary>
    public static UIManager instance{
        get{
            if(_instance==null){
                GameObject go = new GameObject();
                go.name = "UIManager";
                _instance = go.AddComponent<UIManager>();
                _instance.isAwakeInit = false;
            }
            return _instance;
        }
    }
    private bool isAwakeInit = true;

    /// <summary>
    /// Any copy placed in a scene takes over _instance when it wakes, so the last one to run Awake
    /// is the one the property returns.
    /// </summary>
    void Awake () {
        if (isAwakeInit) {
            DontDestroyOnLoad(gameObject);
            _instance = this;
        }
    }

    private void OpenScene(string sceneName,float delayTime=0f,bool syncOpen=false){


    }
    
    /// <summary>
    /// A zero or negative unlockTime, including the default -1, leaves input blocked until
    /// UnlockScreen is called.
    /// </summary>
    public void LockScreen(float unlockTime=-1f){
        StartCoroutine(LockScreenCoroutine(unlockTime));
    }
    public void UnlockScreen(){
        StartCoroutine(UnlockScreenCoroutine(0f));
    }
    /// <summary>
    /// The lock takes effect only after the 0.01 s wait, so an UnlockScreen issued in the same
    /// frame may finish first and leave input blocked. If no object is named "EventSystem", go is
    /// null and GetComponent throws.
    /// </summary>
    public IEnumerator LockScreenCoroutine(float unlockTime){
        yield return new WaitForSeconds(0.01f);
        GameObject go = GameObject.Find("EventSystem");
        UnityEngine.EventSystems.EventSystem eventSystem = go.GetComponent<UnityEngine.EventSystems.EventSystem>();
        eventSystem.enabled = false;
        if (unlockTime>0f) {
            StartCoroutine(UnlockScreenCoroutine(unlockTime));
        }
    }
    public IEnumerator UnlockScreenCoroutine(float time){
        yield return new WaitForSeconds(time);
        GameObject go = GameObject.Find("EventSystem");
        UnityEngine.EventSystems.EventSystem eventSystem = go.GetComponent<UnityEngine.EventSystems.EventSystem>();
        // Clearing the flag before setting it means the component is re-enabled even if it was
        // already on.
        eventSystem.enabled = false;
        eventSystem.enabled = true;
    }

    /// <summary>
    /// A null transform is ignored. Destroy is deferred until the end of the frame, so the children
    /// stay in the hierarchy while the loop walks them.
    /// </summary>
    public static void DestroyChildren(Transform transform){
        if (transform==null) {
            return;
        }
        foreach (Transform childTransform in transform) {
            GameObject.Destroy(childTransform.gameObject);
        }
    }
    /// <summary>
    /// Only a single gate object is kept. A gate destroyed with its scene compares equal to null,
    /// so a new one is made on the next call. RefreshText runs on every show. If canvas is null and
    /// no gate exists yet, the final GetComponent call throws.
    /// </summary>
    public ParentalGate ShowParentalGate(Transform canvas){
        if (canvas!=null) {
            if (parentalGatePrefab==null) {
                parentalGatePrefab=Resources.Load<GameObject>("UIPrefab/ParentalGate");
            }
            // 只允许出现一个ParentalGate面板
            if (parentalGate==null) {
                parentalGate = GameObject.Instantiate(parentalGatePrefab);
            }
            parentalGate.SetActive(true);
            parentalGate.GetComponent<ParentalGate>().RefreshText();
            // SetParent keeps the world transform, so scale is reset afterwards. Zero offsets make
            // the rect edges sit on its anchors, which fills the canvas when the prefab is
            // anchored to stretch.
            parentalGate.transform.SetParent(canvas);
            parentalGate.transform.localScale = Vector3.one;
            parentalGate.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            parentalGate.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        }
        return parentalGate.GetComponent<ParentalGate>();
    }
    private static GameObject parentalGatePrefab;
    private static GameObject parentalGate;

    /// <summary>
    /// normalSetting is not read. Like the gate, the settings panel is a single reused object that
    /// is re-parented each time.
    /// </summary>
    public void ShowGameSetting(Transform canvas,bool normalSetting = true){
        if (canvas!=null) {
            if (settingPrefab==null) {
                settingPrefab=Resources.Load<GameObject>("Prefabs/GameSetting/GameSetting");
            }
            // 只允许出现一个设置画面
            if (settingInst==null) {
                settingInst = GameObject.Instantiate(settingPrefab);
            }
            settingInst.SetActive(true);
            settingInst.transform.SetParent(canvas);
            settingInst.transform.localScale = Vector3.one;
            settingInst.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            settingInst.GetComponent<RectTransform>().offsetMin = Vector2.zero;

            // Moving the panel to the last sibling makes it draw over the other children of the
            // canvas.
            settingInst.transform.SetAsLastSibling();
        }
    }
    private static GameObject settingPrefab;
    private static GameObject settingInst;


    /// <summary>
    /// Unlike the gate and settings, every call makes a new panel. The caller gets the panel back
    /// and is responsible for removing it, and gets null when canvas is null.
    /// </summary>
    public GameObject ShowRelax(Transform canvas){
        if (canvas!=null) {
            if (relaxPrefab==null) {
                relaxPrefab=Resources.Load<GameObject>("Prefabs/Releax/Releax");
            }
            // 产生一个新的Releax游戏对象
            GameObject relaxInst = GameObject.Instantiate(relaxPrefab);
            relaxInst.SetActive(true);
            relaxInst.transform.SetParent(canvas);
            relaxInst.transform.localScale = Vector3.one;
            relaxInst.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            relaxInst.GetComponent<RectTransform>().offsetMin = Vector2.zero;

            return relaxInst;
        }
        return null;

    }
    private static GameObject relaxPrefab;

    /// <summary>
    /// Returns the visible width and height in world units on the plane that lies as far in front
    /// of the camera as the camera is from z = 0. The value is cached in the instance fields on the
    /// first call and never recomputed.
    /// </summary>
    public Vector2 GetScreenSize(){
        if (screenWidth>=0 && screenHeight>=0) {
            return new Vector2(screenWidth,screenHeight);
        }
        float left,right,up,down;
        Vector3 rightTopWorldPosition = Camera.main.ViewportToWorldPoint(new Vector3(1,1,Mathf.Abs(Camera.main.transform.position.z)));
        // Left and bottom mirror the top-right corner about the camera centre. For example, with
        // the camera at (0,0,-10) and a top-right corner at (8.89,5), left is -8.89 and down is
        // -5, giving a size of 17.78 by 10.
        left = Camera.main.transform.position.x - (rightTopWorldPosition.x-Camera.main.transform.position.x);
        right = rightTopWorldPosition.x;
        up = rightTopWorldPosition.y;
        down = Camera.main.transform.position.y - (rightTopWorldPosition.y-Camera.main.transform.position.y);

        screenWidth = right-left;
        screenHeight = up-down;
        
        return new Vector2(screenWidth,screenHeight);
    }
    /// <summary>
    /// -1 marks "not yet measured". Any value of 0 or more counts as cached.
    /// </summary>
    private float screenWidth=-1;
    private float screenHeight=-1;

/// <summary>
///金币接口 
/// </summary>
    public void ShowGoldPage(Transform canvas){
        if (canvas!=null) {
            if (goldPrefab==null) {
                goldPrefab=Resources.Load<GameObject>("UIPrefab/gold");
            }
            // The gold panel is built only once. Later calls only refresh its number and do not
            // re-parent or re-activate it.
            if (gold ==null)
            {
                gold = GameObject.Instantiate(goldPrefab);
                // The prefab's anchored position is read before re-parenting and written back
                // after, with z set to 0, because SetParent keeps the world position and would
                // otherwise change it.
                var anchoredPos = gold.GetComponent<RectTransform>().anchoredPosition;

                gold.name = "gold";
                gold.SetActive (true);
                gold.transform.SetParent (canvas);
                gold.transform.localScale = Vector3.one;
                gold.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (anchoredPos.x, anchoredPos.y, 0);
                // An absent "goldnum" key reads as 0.
                gold.transform.Find("txt_goldnum").GetComponent<Text>().text =  PlayerPrefs.GetInt("goldnum").ToString();

            }
            else
            {
                gold.transform.Find("txt_goldnum").GetComponent<Text>().text =  PlayerPrefs.GetInt("goldnum").ToString();
                
            }
          
        }
    }
    private static GameObject goldPrefab;
    private static GameObject gold;
    /// <summary>
    /// 动物商店的页面
    /// </summary>
    /// <param name="canvas"></param>
    public void ShowAnimalshop(Transform canvas)
    {
        // Each call adds another shop object under the canvas, named "shop". Nothing here closes
        // an earlier one, so repeated calls stack copies. Anchored position and offsets are zeroed
        // to centre the panel and fit it to its anchors.
        if (canvas!=null) {
            if (animalshopPrefab==null) {
                animalshopPrefab=Resources.Load<GameObject>("UIPrefab/UI_animalshop");
            }
            var shop = GameObject.Instantiate(animalshopPrefab);
            shop.name = "shop";
            shop.SetActive (true);
            shop.transform.SetParent (canvas);
            shop.transform.localScale = Vector3.one;
            shop.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.zero;
            shop.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
                shop.GetComponent<RectTransform> ().offsetMin = Vector2.zero;
           
          
        }
    }
    private static GameObject animalshopPrefab;
    /// <summary>
    /// 水果商店
    /// </summary>
    /// <param name="canvas"></param>
    public void ShowFruitshop(Transform canvas)
    {
        // The same per-call creation and layout as the animal shop, loaded from the fruit shop
        // prefab.
        if (canvas!=null) {
            if (fruitshopPrefab==null) {
                fruitshopPrefab=Resources.Load<GameObject>("UIPrefab/UI_fruitshop");
            }
            var shop = GameObject.Instantiate(fruitshopPrefab);
            shop.name = "shop";
            shop.SetActive (true);
            shop.transform.SetParent (canvas);
            shop.transform.localScale = Vector3.one;
            shop.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            shop.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            shop.GetComponent<RectTransform>().offsetMin = Vector2.zero;
           
        }
    }
    private static GameObject fruitshopPrefab;
    /// <summary>
    /// 交通商店
    /// </summary>
    /// <param name="canvas"></param>
    public void ShowTransportshop(Transform canvas)
    {
        // The same pattern again, loaded from the transport shop prefab.
        if (canvas!=null) {
            if (transportshopPrefab==null) {
                transportshopPrefab=Resources.Load<GameObject>("UIPrefab/UI_transportshop");
            }
            var shop = GameObject.Instantiate(transportshopPrefab);
            shop.name = "shop";
            shop.SetActive (true);
            shop.transform.SetParent (canvas);
            shop.transform.localScale = Vector3.one;
             shop.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            shop.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            shop.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        }
    }
    private static GameObject transportshopPrefab;
    /// <summary>
    /// 关闭广告商店
    /// </summary>
    public void Shownoadsshop(Transform canvas)
    {
        // The same pattern, using the prefab at UIPrefab/UI_removeads.
        if (canvas!=null) {
            if (NoadsPrefab==null) {
                NoadsPrefab=Resources.Load<GameObject>("UIPrefab/UI_removeads");
            }
            var shop = GameObject.Instantiate(NoadsPrefab);
            shop.name = "shop";
            shop.SetActive (true);
            shop.transform.SetParent (canvas);
            shop.transform.localScale = Vector3.one;
            shop.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            shop.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            shop.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        }
    }
    private static GameObject NoadsPrefab;
    /// <summary>
    /// 评论页面
    /// </summary>
    /// <param name="canvas"></param>
    public void ShowEvalute(Transform canvas)
    {
        // A new page is created on each call, named "Evalute", with no check for one that is
        // already open.
        if (canvas!=null) {
            if (EvalutePrefab==null) {
                EvalutePrefab=Resources.Load<GameObject>("UIPrefab/UI_EvalutePage");
            }
            var page = GameObject.Instantiate(EvalutePrefab);
            page.name = "Evalute";
            page.SetActive (true);
            page.transform.SetParent (canvas);
            page.transform.localScale = Vector3.one;
            page.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            page.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            page.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        }
    }
    private static GameObject EvalutePrefab;
    /// <summary>
    /// 兑换页面
    /// </summary>
    /// <param name="canvas"></param>
    public void ShowExchangePage(Transform canvas)
    {
        // Opens a new exchange page on each call, laid out the same way as the shops.
        if (canvas!=null) {
            if (ExchangePrefab==null) {
                ExchangePrefab=Resources.Load<GameObject>("UIPrefab/UI_Exchange");
            }
            var page = GameObject.Instantiate(ExchangePrefab);
            page.name = "UI_Exchange";
            page.SetActive (true);
            page.transform.SetParent (canvas);
            page.transform.localScale = Vector3.one;
            page.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            page.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            page.GetComponent<RectTransform>().offsetMin = Vector2.zero;

        }
    }
    private static GameObject ExchangePrefab;
    /// <summary>
    /// 关于我们页面
    /// </summary>
    /// <param name="canvas"></param>
    public void ShowAboutPage(Transform canvas)
    {
        // Opens a new page on each call, named "AboutUs", with the same zeroed layout.
        if (canvas!=null) {
            if (AboutPagePrefab==null) {
                AboutPagePrefab=Resources.Load<GameObject>("UIPrefab/UI_AboutUs");
            }
            var page = GameObject.Instantiate(AboutPagePrefab);
            page.name = "AboutUs";
            page.SetActive (true);
            page.transform.SetParent (canvas);
            page.transform.localScale = Vector3.one;
            page.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            page.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            page.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        }
    }
    private static GameObject AboutPagePrefab;
    /// <summary>
    /// 广告显示页面
    /// </summary>
    /// <param name="canvas"></param>
    public void ShowADPage(Transform canvas)
    {
        // Opens a new page on each call, named "ADTip". Nothing is done when canvas is null.
        if (canvas!=null) {
            if (ADshowPrefab==null) {
                ADshowPrefab=Resources.Load<GameObject>("UIPrefab/UI_ADtip");
            }
            var page = GameObject.Instantiate(ADshowPrefab);
            page.name = "ADTip";
            page.SetActive (true);
            page.transform.SetParent (canvas);
            page.transform.localScale = Vector3.one;
            page.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            page.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            page.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        }
    }
    private static GameObject ADshowPrefab;
}
