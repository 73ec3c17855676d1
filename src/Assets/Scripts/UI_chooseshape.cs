/*
 * Wires twelve shape buttons under the Content child so that a click plays a button sound and the
 * shape's spoken word, stores the matching GameData.ShapeType in the shared GameData.instance, and
 * loads the main scene. The store comes before the load, so the chosen shape is recorded before
 * this scene is replaced. The class keeps no state of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_chooseshape : MonoBehaviour
{
    /// <summary>
    /// Unity runs Start once when it starts this component, and the lookups go top to bottom. A
    /// missing child path makes Find return null and GetComponent throw, so that shape and all
    /// shapes after it stay unwired.
    /// </summary>
    void Start()
    {
        // Content/circle is resolved relative to this object's transform, so the Content child
        // must sit directly under it.
        transform.Find("Content/circle").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("circle");

            GameData.instance.SetShapeType(GameData.ShapeType.circle);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/triangle").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("triangle");

            GameData.instance.SetShapeType(GameData.ShapeType.triangle);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/square").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("square");

            GameData.instance.SetShapeType(GameData.ShapeType.square);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/star").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("star");

            // Example for star: the click speaks star, sets ShapeType.star and loads main. The
            // word, the child name and the enum member match by hand, not through any lookup.
            GameData.instance.SetShapeType(GameData.ShapeType.star);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/oval").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("oval");

            GameData.instance.SetShapeType(GameData.ShapeType.oval);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/heart").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("heart");

            GameData.instance.SetShapeType(GameData.ShapeType.heart);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/rectangle").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("rectangle");

            GameData.instance.SetShapeType(GameData.ShapeType.rectangle);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        // Adding a shape means a new child under Content, a new ShapeType member and a block like
        // this one, since none of the three is derived from the others.
        transform.Find("Content/pentagon").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("pentagon");


            GameData.instance.SetShapeType(GameData.ShapeType.pentagon);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/diamond").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("diamond");

            GameData.instance.SetShapeType(GameData.ShapeType.diamond);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/arrow").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("arrow");

            GameData.instance.SetShapeType(GameData.ShapeType.arrow);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        // AddListener adds to the button's runtime listeners rather than replacing them, so
        // handlers assigned in the Inspector also fire.
        transform.Find("Content/hexagon").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("hexagon");

            GameData.instance.SetShapeType(GameData.ShapeType.hexagon);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/trapezoid").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("trapezoid");

            GameData.instance.SetShapeType(GameData.ShapeType.trapezoid);
            // LoadScene by name needs main in the build's scene list. The default single mode
            // unloads this scene, and these listeners go with it.
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });
    }
}
