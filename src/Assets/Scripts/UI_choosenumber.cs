/*
 * Turns each of twenty buttons under this object's Content child into a number picker. A click
 * plays a button sound and a spoken word, stores the matching GameData.NumberType through the
 * shared GameData.instance, then loads the scene named main. The stored value is the only thing
 * this handler carries forward, so the store call comes before the scene switch. All wiring
 * happens once in Start, and the class holds no fields of its own. GetisShowAd is a separate
 * public pass-through to GameData.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_choosenumber : MonoBehaviour
{
    /// <summary>
    /// Unity calls Start once, before the object's first frame update, so each button gets one
    /// listener from here. Lookups run top to bottom. If a path such as Content/one is missing,
    /// Find returns null and GetComponent throws, which stops Start and leaves that button and
    /// every later one without a listener.
    /// </summary>
    void Start()
    {
        // The path is relative to this transform: Find looks for a child named Content, then for
        // its child named one, so the hierarchy names must match these literals exactly.
        transform.Find("Content/one").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            // The button sound is requested first, then the spoken word, which is passed the same
            // text as the child's name.
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("one");

            // Storing the choice comes before LoadScene, so the value is already in
            // GameData.instance before this scene is replaced.
            GameData.instance.SetNumberType(GameData.NumberType.one);
            // LoadScene with only a name uses single mode, which replaces the open scenes with
            // main and destroys this component. The name resolves only if main is in the build's
            // scene list.
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        // Each lambda hard-codes its own string and enum member instead of closing over a loop
        // variable, so every listener keeps its own value.
        transform.Find("Content/two").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("two");

            // The child name, the voice word and the enum member are kept in step by hand, so
            // renaming one means editing the other two in the same block.
            GameData.instance.SetNumberType(GameData.NumberType.two);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/three").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("three");

            GameData.instance.SetNumberType(GameData.NumberType.three);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/four").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("four");

            GameData.instance.SetNumberType(GameData.NumberType.four);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        // Traced for the button named five: a click plays the button sound, speaks five, sets
        // NumberType.five and loads main. The other blocks differ only in those three names.
        transform.Find("Content/five").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("five");

            GameData.instance.SetNumberType(GameData.NumberType.five);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/six").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("six");

            GameData.instance.SetNumberType(GameData.NumberType.six);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/seven").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("seven");

            GameData.instance.SetNumberType(GameData.NumberType.seven);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/eight").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("eight");

            GameData.instance.SetNumberType(GameData.NumberType.eight);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/nine").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("nine");

            GameData.instance.SetNumberType(GameData.NumberType.nine);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        // AddListener appends to the button's runtime listeners, so any click handler set up in
        // the Inspector on the same button still runs alongside this one.
        transform.Find("Content/ten").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("ten");

            GameData.instance.SetNumberType(GameData.NumberType.ten);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/eleven").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("eleven");

            GameData.instance.SetNumberType(GameData.NumberType.eleven);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/twelve").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("twelve");

            GameData.instance.SetNumberType(GameData.NumberType.twelve);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/thirteen").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("thirteen");

            GameData.instance.SetNumberType(GameData.NumberType.thirteen);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/fourteen").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("fourteen");

            GameData.instance.SetNumberType(GameData.NumberType.fourteen);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/fifteen").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("fifteen");

            GameData.instance.SetNumberType(GameData.NumberType.fifteen);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/sixteen").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("sixteen");

            GameData.instance.SetNumberType(GameData.NumberType.sixteen);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/seventeen").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("seventeen");

            GameData.instance.SetNumberType(GameData.NumberType.seventeen);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/eighteen").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("eighteen");

            GameData.instance.SetNumberType(GameData.NumberType.eighteen);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/nineteen").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("nineteen");

            GameData.instance.SetNumberType(GameData.NumberType.nineteen);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        // Twenty is the last lookup, and it is reached only when every earlier path under Content
        // resolved to an object with a Button.
        transform.Find("Content/twenty").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("twenty");

            GameData.instance.SetNumberType(GameData.NumberType.twenty);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });
    }

    /// <summary>
    /// Being public and parameterless, it can be chosen as a UnityEvent target in the Inspector. It
    /// forwards to GameData.instance.GetisShowAd and returns nothing from it.
    /// </summary>
    public void GetisShowAd()
    {
        GameData.instance.GetisShowAd();
    }
}
