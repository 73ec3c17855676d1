/*
 * Sets up a picker of twelve food buttons; a click records the chosen food in GameData and loads
 * the "main" scene. Start finds each button by name under "Content" and attaches a listener that
 * plays the button sound, plays an English voice clip, stores the food type and then loads the
 * scene. Each voice key is the food's own name, not a letter-based key like the ones the animal
 * picker uses.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The lookups are relative to this object's transform, so the script must be attached to the
/// object that owns the "Content" child.
/// </summary>
public class UI_choosefood : MonoBehaviour
{
    void Start()
    {
        // For this button the child name, the voice key and the enum member are all "cake". The
        // three names match this way for every entry, so a renamed child shows up only at runtime,
        // when Find returns null and Start throws.
        base.transform.Find("Content/cake").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("cake");
            GameData.instance.SetFoodType(GameData.FoodType.cake);
            SceneManager.LoadScene("main");
        });


        base.transform.Find("Content/cheese").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("cheese");
            // The selection is stored on the GameData singleton because the load below destroys
            // this scene's objects, including this component.
            GameData.instance.SetFoodType(GameData.FoodType.cheese);

            // The call passes only a name, so it is a single-mode load that replaces the current
            // scene.
            SceneManager.LoadScene("main");
        });




        base.transform.Find("Content/chips").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("chips");
            GameData.instance.SetFoodType(GameData.FoodType.chips);

            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/cookie").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("cookie");
            GameData.instance.SetFoodType(GameData.FoodType.cookie);

            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/donut").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("donut");
            GameData.instance.SetFoodType(GameData.FoodType.donut);

            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/egg").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("egg");
            GameData.instance.SetFoodType(GameData.FoodType.egg);

            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/hamburger").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("hamburger");
            GameData.instance.SetFoodType(GameData.FoodType.hamburger);

            SceneManager.LoadScene("main");
        });

        // The icecream entry uses one word throughout: "Content/icecream", the key "icecream" and
        // FoodType.icecream. A child named with a space or hyphen would not be found.
        base.transform.Find("Content/icecream").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("icecream");
            GameData.instance.SetFoodType(GameData.FoodType.icecream);

            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/milk").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("milk");
            GameData.instance.SetFoodType(GameData.FoodType.milk);

            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/pizza").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("pizza");
            GameData.instance.SetFoodType(GameData.FoodType.pizza);

            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/sandwich").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("sandwich");
            GameData.instance.SetFoodType(GameData.FoodType.sandwich);

            SceneManager.LoadScene("main");
        });

        // Sausage is the last registration. A missing child for any earlier button throws inside
        // Start, and this listener is then never added.
        base.transform.Find("Content/sausage").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("sausage");
            GameData.instance.SetFoodType(GameData.FoodType.sausage);

            SceneManager.LoadScene("main");
        });
    }
}
