/*
 * Builds a fruit picker: when the scene starts, a click handler is attached to each of sixteen
 * buttons under the Content child, and every handler follows the same path. It plays the shared
 * button sound, speaks the fruit's name through the English voice call, records the fruit in the
 * shared GameData instance, then loads the main scene. The child name, the voice string and the
 * FruitType member are spelled the same way in each handler. Adding a fruit therefore means adding
 * a Content child with a Button, a matching voice key and a matching enum member.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_choosefruit : MonoBehaviour
{
    /// <summary>
    /// Wiring happens once, in Start, so buttons added to Content later get no listener.
    /// Transform.Find returns null for a missing child, and calling GetComponent on that null
    /// throws. That ends Start early and leaves every button after it in this list unwired. A child
    /// that has no Button component breaks the chain at the same point.
    /// </summary>
    void Start()
    {
        // The paths are relative to this object, so the script must sit on the parent of Content;
        // apple is wired first and strawberry last.
        this.transform.Find("Content/apple").GetComponent<Button>().onClick.AddListener(() =>
        {
            // The click sound is requested before the spoken name, and both are requested in the
            // same frame as the scene load that follows.
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("apple");
            // The fruit type is stored before LoadScene is called, so the choice is already in
            // GameData when the scene switch begins.
            GameData.instance.SetFruitType(GameData.FruitType.apple);
            // Loading by name needs a scene called main in the build settings, and a single-mode
            // load replaces the current scene, destroying this picker and its buttons.
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/banana").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("banana");
            GameData.instance.SetFruitType(GameData.FruitType.banana);
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/blueberry").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("blueberry");
            GameData.instance.SetFruitType(GameData.FruitType.blueberry);
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/cherry").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("cherry");
            GameData.instance.SetFruitType(GameData.FruitType.cherry);
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/coconut").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("coconut");
            GameData.instance.SetFruitType(GameData.FruitType.coconut);
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/grape").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("grape");
            GameData.instance.SetFruitType(GameData.FruitType.grape);
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/kiwi").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("kiwi");
            GameData.instance.SetFruitType(GameData.FruitType.kiwi);
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/mango").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("mango");
            GameData.instance.SetFruitType(GameData.FruitType.mango);
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/melon").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("melon");
            GameData.instance.SetFruitType(GameData.FruitType.melon);
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/orange").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("orange");
            GameData.instance.SetFruitType(GameData.FruitType.orange);
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/peach").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("peach");
            GameData.instance.SetFruitType(GameData.FruitType.peach);
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/pear").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("pear");
            GameData.instance.SetFruitType(GameData.FruitType.pear);
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/pineapple").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("pineapple");
            GameData.instance.SetFruitType(GameData.FruitType.pineapple);
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/pitaya").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("pitaya");
            GameData.instance.SetFruitType(GameData.FruitType.pitaya);
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/plum").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("plum");
            GameData.instance.SetFruitType(GameData.FruitType.plum);
            SceneManager.LoadScene("main");
        });
        this.transform.Find("Content/strawberry").GetComponent<Button>().onClick.AddListener(() =>
        {
            // The last handler has the same shape as the other fifteen, so any change to the
            // sound, voice, store, load sequence has to be repeated in every block.
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("strawberry");
            GameData.instance.SetFruitType(GameData.FruitType.strawberry);
            SceneManager.LoadScene("main");
        });
    }
}
