/*
 * Connects twelve transport buttons under the Content child to one pattern: play the button sound,
 * speak the vehicle's word, store the matching GameData.TransportType in GameData.instance, and
 * load the main scene. The stored value is the only thing this code carries to the next scene, and
 * it is set before the load is requested.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_choosetransport : MonoBehaviour
{
    /// <summary>
    /// Unity invokes Start once before the first frame update. Because the lookups run in sequence,
    /// one missing Content child throws and leaves that vehicle and every later one without a click
    /// handler.
    /// </summary>
    void Start()
    {
        // Find takes the slash path relative to this transform, so Content must be a direct child
        // of it and ambulance a direct child of Content.
        transform.Find("Content/ambulance").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("ambulance");

            GameData.instance.SetTransportType(GameData.TransportType.ambulance);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/boat").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("boat");

            GameData.instance.SetTransportType(GameData.TransportType.boat);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/bus").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("bus");

            GameData.instance.SetTransportType(GameData.TransportType.bus);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        // Traced for car: the click plays the button sound, speaks car, sets TransportType.car and
        // loads main. Each block differs only in that word and enum member.
        transform.Find("Content/car").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("car");

            GameData.instance.SetTransportType(GameData.TransportType.car);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/crane").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("crane");

            GameData.instance.SetTransportType(GameData.TransportType.crane);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/helicopter").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("helicopter");

            GameData.instance.SetTransportType(GameData.TransportType.helicopter);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        // Each lambda captures nothing but literals, so its string and enum value are fixed when
        // Start runs and do not shift if the blocks are reordered.
        transform.Find("Content/motorcycle").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("motorcycle");

            GameData.instance.SetTransportType(GameData.TransportType.motorcycle);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/plane").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("plane");

            GameData.instance.SetTransportType(GameData.TransportType.plane);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/ship").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("ship");

            GameData.instance.SetTransportType(GameData.TransportType.ship);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        // The string, the child name and the enum member must stay in step by hand. A renamed
        // child makes Find fail and Start throw, while a renamed enum member fails to compile.
        transform.Find("Content/train").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("train");

            GameData.instance.SetTransportType(GameData.TransportType.train);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/truck").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("truck");

            GameData.instance.SetTransportType(GameData.TransportType.truck);
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

        transform.Find("Content/van").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("van");

            GameData.instance.SetTransportType(GameData.TransportType.van);
            // This is the last handler. As in the others, LoadScene by name needs main listed in
            // the build's scenes, and its single mode unloads this scene along with these
            // listeners.
            UnityEngine.SceneManagement.SceneManager.LoadScene("main");
        });

    }
}
