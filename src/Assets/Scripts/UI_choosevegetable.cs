/*
 * Turns a panel of twelve named child buttons into a vegetable picker that opens the main scene.
 * Start finds each button under the Content child by its vegetable name and gives it a click
 * handler. Every handler does the same four steps in order: it plays a click sound, plays a spoken
 * word matching the button name, stores the matching VegetableType on the GameData singleton, and
 * loads the scene named main. The AudioManager and GameData instances must exist when a button is
 * clicked, or the handler throws.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_choosevegetable : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

        // Transform.Find takes a path relative to this object, so each button must sit directly
        // under a child named Content and carry exactly this name. If one is missing, Find returns
        // null and GetComponent throws, which stops Start before the remaining buttons are wired.
        transform.Find("Content/beans").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("beans");
            GameData.instance.SetVegetableType(GameData.VegetableType.beans);
            SceneManager.LoadScene("main");
        });

        transform.Find("Content/broccoli").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            // The voice key is the same string as the button name and the enum member, so renaming
            // a vegetable means changing all three together.
            AudioManager.instance.PlayEnglishVoice("broccoli");
            GameData.instance.SetVegetableType(GameData.VegetableType.broccoli);
            SceneManager.LoadScene("main");
        });

        transform.Find("Content/carrot").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("carrot");
            // The choice is stored before LoadScene is called, so it is already set when the main
            // scene starts loading.
            GameData.instance.SetVegetableType(GameData.VegetableType.carrot);
            SceneManager.LoadScene("main");
        });

        transform.Find("Content/corn").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("corn");
            GameData.instance.SetVegetableType(GameData.VegetableType.corn);
            SceneManager.LoadScene("main");
        });

        transform.Find("Content/cucumber").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("cucumber");
            GameData.instance.SetVegetableType(GameData.VegetableType.cucumber);
            SceneManager.LoadScene("main");
        });

        transform.Find("Content/mushroom").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("mushroom");
            GameData.instance.SetVegetableType(GameData.VegetableType.mushroom);
            SceneManager.LoadScene("main");
        });

        transform.Find("Content/peas").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("peas");
            GameData.instance.SetVegetableType(GameData.VegetableType.peas);
            SceneManager.LoadScene("main");
        });

        transform.Find("Content/pepper").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("pepper");
            GameData.instance.SetVegetableType(GameData.VegetableType.pepper);
            SceneManager.LoadScene("main");
        });

        transform.Find("Content/potato").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("potato");
            GameData.instance.SetVegetableType(GameData.VegetableType.potato);
            SceneManager.LoadScene("main");
        });

        transform.Find("Content/pumpkin").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("pumpkin");
            GameData.instance.SetVegetableType(GameData.VegetableType.pumpkin);
            SceneManager.LoadScene("main");
        });

        transform.Find("Content/tomato").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tomato");
            GameData.instance.SetVegetableType(GameData.VegetableType.tomato);
            SceneManager.LoadScene("main");
        });

        // This is the last of the twelve handlers. A new vegetable needs its own block like this
        // one, a child button under Content, and a matching VegetableType member.
        transform.Find("Content/turnip").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("turnip");
            GameData.instance.SetVegetableType(GameData.VegetableType.turnip);
            SceneManager.LoadScene("main");
        });
    }

}
