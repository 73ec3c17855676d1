/*
 * Turns a panel of twenty-six animal buttons, one for each letter from A to Z, into a picker that
 * records the chosen animal and moves to the "main" scene. Start finds each button by name under
 * the "Content" child and attaches one listener to it. Every listener runs the same four steps in
 * the same order: the button sound, the letter's English voice clip, the GameData selection, then
 * the scene load. The only state the buttons share is the AudioManager and GameData singletons,
 * and both must exist by the time a button is clicked.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every lookup is relative to this object's transform, so the script has to sit on the object that
/// owns the "Content" child, and the child names must match the strings below exactly.
/// </summary>
public class UI_chooseanimal : MonoBehaviour
{
    /// <summary>
    /// Start runs once per enabled instance, so each button gets exactly one listener from here.
    /// Transform.Find returns null for a path that does not exist, and the chained GetComponent
    /// call then throws. That exception ends Start, so no button after the failing one gets a
    /// listener.
    /// </summary>
    void Start()
    {
        // The child name, the voice key and the enum member are tied together only by being
        // written side by side here. For "ant" they are "Content/ant", "tile_a" and
        // GameData.AnimalType.ant, so adding or renaming an animal means editing all three.
        base.transform.Find("Content/ant").GetComponent<Button>().onClick.AddListener(() =>
        {
            // Both audio calls are issued before the load is requested, while this scene is still
            // the active one.
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_a");
            // The choice is written to the GameData singleton rather than kept on this component.
            // A single-mode load destroys the objects of the scene being left, and that includes
            // this component.
            GameData.instance.SetAnimalType(GameData.AnimalType.ant);
            // LoadScene with only a name uses single mode and replaces the current scene. The name
            // "main" has to be in the build's scene list, or the load fails with an error.
            SceneManager.LoadScene("main");
        });



        base.transform.Find("Content/bear").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            // The voice keys follow "tile_" plus the animal's first letter, so bear uses "tile_b"
            // and cat uses "tile_c", running through to "tile_z" for zebra.
            AudioManager.instance.PlayEnglishVoice("tile_b");
            GameData.instance.SetAnimalType(GameData.AnimalType.bear);
            SceneManager.LoadScene("main");
        });

      

        base.transform.Find("Content/cat").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_c");
            GameData.instance.SetAnimalType(GameData.AnimalType.cat);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/dog").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_d");
            GameData.instance.SetAnimalType(GameData.AnimalType.dog);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/eagle").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_e");
            GameData.instance.SetAnimalType(GameData.AnimalType.eagle);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/fish").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_f");
            GameData.instance.SetAnimalType(GameData.AnimalType.fish);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/gorilla").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_g");
            GameData.instance.SetAnimalType(GameData.AnimalType.gorilla);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/hippo").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_h");
            GameData.instance.SetAnimalType(GameData.AnimalType.hippo);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/iguana").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_i");
            GameData.instance.SetAnimalType(GameData.AnimalType.iguana);
            SceneManager.LoadScene("main");
        });

        // Each entry repeats the same four calls, so a change to the click behaviour, such as a
        // new sound, has to be made in all twenty-six blocks to stay consistent.
        base.transform.Find("Content/jaguar").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_j");
            GameData.instance.SetAnimalType(GameData.AnimalType.jaguar);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/koala").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_k");
            GameData.instance.SetAnimalType(GameData.AnimalType.koala);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/lion").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_l");
            GameData.instance.SetAnimalType(GameData.AnimalType.lion);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/mouse").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_m");
            GameData.instance.SetAnimalType(GameData.AnimalType.mouse);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/narwhal").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_n");
            GameData.instance.SetAnimalType(GameData.AnimalType.narwhal);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/ostrich").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_o");
            GameData.instance.SetAnimalType(GameData.AnimalType.ostrich);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/penguin").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_p");
            GameData.instance.SetAnimalType(GameData.AnimalType.penguin);
            SceneManager.LoadScene("main");
        });

        // As with every other entry, a wrong enum member here would only store the wrong animal;
        // nothing checks that it matches the child name.
        base.transform.Find("Content/quokka").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_q");
            GameData.instance.SetAnimalType(GameData.AnimalType.quokka);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/rooster").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_r");
            GameData.instance.SetAnimalType(GameData.AnimalType.rooster);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/shark").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_s");
            GameData.instance.SetAnimalType(GameData.AnimalType.shark);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/turtle").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_t");
            GameData.instance.SetAnimalType(GameData.AnimalType.turtle);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/urchin").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_u");
            GameData.instance.SetAnimalType(GameData.AnimalType.urchin);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/vulture").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_v");
            GameData.instance.SetAnimalType(GameData.AnimalType.vulture);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/wolf").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_w");
            GameData.instance.SetAnimalType(GameData.AnimalType.wolf);
            SceneManager.LoadScene("main");
        });

        // The child is named "xrayfish" as one word, which matches the enum member
        // GameData.AnimalType.xrayfish; the voice key stays the letter-based "tile_x".
        base.transform.Find("Content/xrayfish").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_x");
            GameData.instance.SetAnimalType(GameData.AnimalType.xrayfish);
            SceneManager.LoadScene("main");
        });

        base.transform.Find("Content/yak").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_y");
            GameData.instance.SetAnimalType(GameData.AnimalType.yak);
            SceneManager.LoadScene("main");
        });

        // Zebra is the twenty-sixth and last registration, so a failed lookup anywhere above
        // leaves this button without a listener.
        base.transform.Find("Content/zebra").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("tile_z");
            GameData.instance.SetAnimalType(GameData.AnimalType.zebra);
            SceneManager.LoadScene("main");
        });




    }
    /// <summary>
    /// Forwards to GameData.instance.GetisShowAd and ignores whatever that call returns. Because it
    /// is public, takes no arguments and returns void, it can be bound to parameterless UI events
    /// in the Inspector.
    /// </summary>
    public void GetisShowAd()
    {
        GameData.instance.GetisShowAd();
    }


}
