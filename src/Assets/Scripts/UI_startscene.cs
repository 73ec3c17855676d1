/*
 * Drives the start screen. Start shows the banner and native icon ad, sets the lock overlays on
 * the three paid categories from IapManager, and wires each category button to store its level
 * type in GameData before loading chooselevel. RefreshLock recomputes the locks whenever
 * PluginManager reports a purchase or a restore, and OnDestroy removes both subscriptions. Lock
 * clicks open the matching shop as a child of this screen, and the parent button opens the shared
 * settings panel in its normal mode.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using LitJson;

public class UI_startscene : MonoBehaviour
{
    private LitJson.JsonData UIjsondata;
    string signTexPath = "StartScene/logo/logo_";
    void Start()
    {
        ADManager.instance.ShowNativeIconAD();
        // The rate button is shown only when the showMarket switch is on; its click handler is
        // still attached below either way.
        transform.Find("btn_evalute").gameObject.SetActive(IapManager.instance.SwitchState("showMarket"));
        // The lock states below are read right after CheckIAP, and read again by RefreshLock on
        // each purchase or restore event.
        IapManager.instance.CheckIAP();
        ADManager.instance.Showbanner();
        // Each overlay is active exactly when its category is not bought; the number, shape, food
        // and vegetable buttons have no lock here.
        transform.Find("lock_animal").gameObject.SetActive(!IapManager.instance.isBuyAnimal());
        transform.Find("lock_fruit").gameObject.SetActive(!IapManager.instance.isBuyFruit());
        transform.Find("lock_transport").gameObject.SetActive(!IapManager.instance.isBuyTransport());

        //add payment listener
        PluginManager.Instance.OnPurchaseSuccessEvent += RefreshLock;
        // Restores reuse RefreshLock because it rereads all three purchase flags and uses iapid
        // only for the log.
        PluginManager.Instance.OnRestoreSuccessEvent += RefreshLock;

        AudioManager.instance.PlayBgMusic();
        ChangeSign();
        transform.Find("btn_word").GetComponent<Button>().onClick.AddListener(delegate {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetLevelType(GameData.AllLevel.animal);
            // The level type is stored in GameData before the scene change, so it is already set
            // when chooselevel loads.
            UnityEngine.SceneManagement.SceneManager.LoadScene("chooselevel");
        });

        transform.Find("btn_number").GetComponent<Button>().onClick.AddListener(delegate {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetLevelType(GameData.AllLevel.number);
            UnityEngine.SceneManagement.SceneManager.LoadScene("chooselevel");
        });

        transform.Find("btn_shape").GetComponent<Button>().onClick.AddListener(delegate
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetLevelType(GameData.AllLevel.shape);
            UnityEngine.SceneManagement.SceneManager.LoadScene("chooselevel");
        });

        transform.Find("btn_fruit").GetComponent<Button>().onClick.AddListener(delegate {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetLevelType(GameData.AllLevel.fruit);
            UnityEngine.SceneManagement.SceneManager.LoadScene("chooselevel");
        });
        transform.Find("btn_transport").GetComponent<Button>().onClick.AddListener(delegate {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetLevelType(GameData.AllLevel.transport);
            UnityEngine.SceneManagement.SceneManager.LoadScene("chooselevel");
        });
        transform.Find("btn_food").GetComponent<Button>().onClick.AddListener(delegate
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetLevelType(GameData.AllLevel.food);
            UnityEngine.SceneManagement.SceneManager.LoadScene("chooselevel");
        });
        transform.Find("btn_vegetable").GetComponent<Button>().onClick.AddListener(delegate
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetLevelType(GameData.AllLevel.vegetable);
            UnityEngine.SceneManagement.SceneManager.LoadScene("chooselevel");
        });
        transform.Find("btn_parent").GetComponent<Button>().onClick.AddListener(delegate {
            AudioManager.instance.PlayButtonSound();
            // Same setup as the relax page's settings button, but it calls normalSetting instead
            // of KeepEyeSetting. The zero offsets stretch the panel to fill its anchors.
            GameSettingCon.instance.gameObject.transform.SetParent(GameObject.Find("Canvas").transform);
            GameSettingCon.instance.gameObject.transform.localScale = Vector3.one;
            GameSettingCon.instance.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            GameSettingCon.instance.GetComponent<RectTransform>().offsetMin = Vector2.zero;
            GameSettingCon.instance.normalSetting();
            GameSettingCon.instance.gameObject.SetActive(true);
            ADManager.instance.Hidebanner();
        });
        transform.Find("btn_evalute").GetComponent<Button>().onClick.AddListener(delegate {
            AudioManager.instance.PlayButtonSound();
            AnalyAdapter.getInstance().rateus();
        });
    }

    public void ChangeSign()
    {
        // The UI language data is reread on every call, so calling ChangeSign again after a
        // language switch updates the rate label, its font and the logo.
        UIjsondata = LanguageManager.instance.GetUILanguage();
        transform.Find("btn_evalute/txt_evalute").GetComponent<Text>().text = UIjsondata["Rate Us"].ToString();
        transform.Find("btn_evalute/txt_evalute").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        // The logo sprite is chosen by language name; for example, ChineseSimplified loads
        // StartScene/logo/logo_ChineseSimplified. SetNativeSize then resizes the image to that
        // sprite's own size.
        transform.Find("sign").GetComponent<Image>().sprite = Resources.Load<Sprite>(signTexPath+ LanguageManager.instance.GetLanguageName());
        transform.Find("sign").GetComponent<Image>().SetNativeSize();
    }
    void RefreshLock(string iapid)
    {
        Debug.Log("RefreshLock: " + iapid);
           
        transform.Find("lock_animal").gameObject.SetActive(!IapManager.instance.isBuyAnimal());
        transform.Find("lock_fruit").gameObject.SetActive(!IapManager.instance.isBuyFruit());
        transform.Find("lock_transport").gameObject.SetActive(!IapManager.instance.isBuyTransport());
           
    }

    /// <summary>
    /// Without these removals, the events would keep a reference to this destroyed screen and call
    /// RefreshLock on it after the scene unloads.
    /// </summary>
    void OnDestroy()
    {
        //remove payment listener
        PluginManager.Instance.OnPurchaseSuccessEvent -= RefreshLock;
        PluginManager.Instance.OnRestoreSuccessEvent -= RefreshLock;
    }
    public void AnimalLockClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();
        // The shop is parented to this screen's transform. A purchase closes the shop through its
        // own success handler, and RefreshLock then clears the matching overlay.
        UIManager.instance.ShowAnimalshop(transform);
    }
    public void FruitLockClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();
        UIManager.instance.ShowFruitshop(transform);
    }
    public void TransportLockClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();
        UIManager.instance.ShowTransportshop(transform);
    }
}
