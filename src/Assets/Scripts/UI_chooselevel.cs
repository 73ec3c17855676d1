/*
 * Drives a level-choice screen for one category. Start reads the category from GameData, shows the
 * matching panel out of seven, logs an entry event, wires the quit button and starts a coroutine.
 * The coroutine puts a random sticker on the loading overlay and waits one second. It then swaps
 * in a saved PNG from the persistent data path for each item of the shown panel that has one.
 * Finally it hides the overlay and calls GameData's isShowEvalute. GameData's level type is the
 * only state read, so it must be set before this scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System.IO;

public class UI_chooselevel : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // The text under the loading overlay is shown or hidden by IapManager's SwitchState result
        // for the key kefu, independent of the category.
        this.transform.Find("loading/txt").gameObject.SetActive(IapManager.instance.SwitchState("kefu"));
        // Each case activates one of the seven category panels and deactivates the other six, so
        // only the chosen one is visible whatever state the scene saved. Each case also sends a
        // startLevel event ending in sc01 to sc07, in enum order from animal to vegetable. The
        // default case changes no panel and sends no event.
        switch (GameData.instance.GetlevelType())
        {
            case GameData.AllLevel.animal:
                this.transform.Find("animal").gameObject.SetActive(true);
                this.transform.Find("number").gameObject.SetActive(false);
                this.transform.Find("shape").gameObject.SetActive(false);
                this.transform.Find("fruit").gameObject.SetActive(false);
                this.transform.Find("transport").gameObject.SetActive(false);
                this.transform.Find("food").gameObject.SetActive(false);
                this.transform.Find("vegetable").gameObject.SetActive(false);
                AnalyAdapter.getInstance().startLevel("enter_sc01");
                break;
            case GameData.AllLevel.number:
                this.transform.Find("animal").gameObject.SetActive(false);
                this.transform.Find("number").gameObject.SetActive(true);
                this.transform.Find("shape").gameObject.SetActive(false);
                this.transform.Find("fruit").gameObject.SetActive(false);
                this.transform.Find("transport").gameObject.SetActive(false);
                this.transform.Find("food").gameObject.SetActive(false);
                this.transform.Find("vegetable").gameObject.SetActive(false);
                AnalyAdapter.getInstance().startLevel("enter_sc02");
                break;
            case GameData.AllLevel.shape:
                this.transform.Find("animal").gameObject.SetActive(false);
                this.transform.Find("number").gameObject.SetActive(false);
                this.transform.Find("shape").gameObject.SetActive(true);
                this.transform.Find("fruit").gameObject.SetActive(false);
                this.transform.Find("transport").gameObject.SetActive(false);
                this.transform.Find("food").gameObject.SetActive(false);
                this.transform.Find("vegetable").gameObject.SetActive(false);
                AnalyAdapter.getInstance().startLevel("enter_sc03");
                break;
            case GameData.AllLevel.fruit:
                this.transform.Find("animal").gameObject.SetActive(false);
                this.transform.Find("number").gameObject.SetActive(false);
                this.transform.Find("shape").gameObject.SetActive(false);
                this.transform.Find("fruit").gameObject.SetActive(true);
                this.transform.Find("transport").gameObject.SetActive(false);
                this.transform.Find("food").gameObject.SetActive(false);
                this.transform.Find("vegetable").gameObject.SetActive(false);
                AnalyAdapter.getInstance().startLevel("enter_sc04");
                break;
            case GameData.AllLevel.transport:
                this.transform.Find("animal").gameObject.SetActive(false);
                this.transform.Find("number").gameObject.SetActive(false);
                this.transform.Find("shape").gameObject.SetActive(false);
                this.transform.Find("fruit").gameObject.SetActive(false);
                this.transform.Find("transport").gameObject.SetActive(true);
                this.transform.Find("food").gameObject.SetActive(false);
                this.transform.Find("vegetable").gameObject.SetActive(false);
                AnalyAdapter.getInstance().startLevel("enter_sc05");
                break;
            case GameData.AllLevel.food:
                this.transform.Find("animal").gameObject.SetActive(false);
                this.transform.Find("number").gameObject.SetActive(false);
                this.transform.Find("shape").gameObject.SetActive(false);
                this.transform.Find("fruit").gameObject.SetActive(false);
                this.transform.Find("transport").gameObject.SetActive(false);
                this.transform.Find("food").gameObject.SetActive(true);
                this.transform.Find("vegetable").gameObject.SetActive(false);
                AnalyAdapter.getInstance().startLevel("enter_sc06");
                break;
            case GameData.AllLevel.vegetable:
                this.transform.Find("animal").gameObject.SetActive(false);
                this.transform.Find("number").gameObject.SetActive(false);
                this.transform.Find("shape").gameObject.SetActive(false);
                this.transform.Find("fruit").gameObject.SetActive(false);
                this.transform.Find("transport").gameObject.SetActive(false);
                this.transform.Find("food").gameObject.SetActive(false);
                this.transform.Find("vegetable").gameObject.SetActive(true);
                AnalyAdapter.getInstance().startLevel("enter_sc07");
                break;
            default:
                break;
        }
        // Quit loads startscene, which destroys this object, and Unity stops the coroutine with
        // it, so quitting during the one-second wait skips the image pass.
        this.transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            SceneManager.LoadScene("startscene");
        });
        // Started last, after the panel is chosen; the coroutine picks its panel by reading the
        // same level type.
        StartCoroutine(loadingTex());
    }
    /// <summary>
    /// Runs over more than one frame: the sticker first, then a one-second pause, then the image
    /// pass and the overlay teardown, so the overlay stays up for at least one second.
    /// </summary>
    IEnumerator loadingTex()
    {
        // Random.Range with int bounds excludes the upper bound, so randomNum is 0, 1 or 2 with
        // equal odds; for example 1 picks sticker6. If a prefab path is missing, Resources.Load
        // returns null, Instantiate throws, and the coroutine ends with the overlay still showing.
        int randomNum = UnityEngine.Random.Range(0, 3);
        if (randomNum == 0)
        {
            GameObject sticker = Resources.Load("GamePrefab/1_sticker/sticker4") as GameObject;
            sticker = GameObject.Instantiate(sticker);
            // SetParent keeps the world position by default, so the anchored position and scale
            // are reset afterwards to centre the sticker at unit size inside the loading object.
            sticker.transform.SetParent(this.transform.Find("loading").transform);
            sticker.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            sticker.GetComponent<RectTransform>().localScale = Vector3.one;
        }
        else if (randomNum == 1)
        {
            GameObject sticker = Resources.Load("GamePrefab/1_sticker/sticker6") as GameObject;
            sticker = GameObject.Instantiate(sticker);
            sticker.transform.SetParent(this.transform.Find("loading").transform);
            sticker.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            sticker.GetComponent<RectTransform>().localScale = Vector3.one;
        }
        else if (randomNum == 2)
        {
            GameObject sticker = Resources.Load("GamePrefab/1_sticker/sticker9") as GameObject;
            sticker = GameObject.Instantiate(sticker);
            sticker.transform.SetParent(this.transform.Find("loading").transform);
            sticker.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            sticker.GetComponent<RectTransform>().localScale = Vector3.one;
        }
        // No file is touched before this pause. After it, the whole image loop runs in a single
        // frame, because File.Exists and LoadTexture are called without yielding.
        yield return new WaitForSeconds(1f);
        // The level type is read again here rather than kept from Start. Each branch walks only
        // the direct children of its panel's Content. An item named cat, say, gets its target
        // image from cat.png in the persistent data path if that file exists, and otherwise keeps
        // its current sprite. Every branch passes the same 205 and 175 to LoadTexture.
        if (GameData.instance.GetlevelType() == GameData.AllLevel.animal)
        {
            foreach (Transform item in this.transform.Find("animal/Content").transform)
            {
                // An item whose PNG exists must have a child named target with an Image component.
                // Find and GetComponent are chained without checks, so a missing one throws and
                // stops the coroutine before the overlay is hidden.
                if (File.Exists(Application.persistentDataPath + "/" + item.gameObject.name + ".png"))
                {
                    item.transform.Find("target").GetComponent<Image>().sprite = LoadTexFromIO.instance.LoadTexture(Application.persistentDataPath + "/" + item.gameObject.name + ".png", 205, 175);
                }
            }
        }
        else if (GameData.instance.GetlevelType() == GameData.AllLevel.number)
        {
            foreach (Transform item in this.transform.Find("number/Content").transform)
            {
                if (File.Exists(Application.persistentDataPath + "/" + item.gameObject.name + ".png"))
                {
                    item.transform.Find("target").GetComponent<Image>().sprite = LoadTexFromIO.instance.LoadTexture(Application.persistentDataPath + "/" + item.gameObject.name + ".png", 205, 175);
                }
            }
        }
        else if (GameData.instance.GetlevelType() == GameData.AllLevel.shape)
        {
            foreach (Transform item in this.transform.Find("shape/Content").transform)
            {
                if (File.Exists(Application.persistentDataPath + "/" + item.gameObject.name + ".png"))
                {
                    item.transform.Find("target").GetComponent<Image>().sprite = LoadTexFromIO.instance.LoadTexture(Application.persistentDataPath + "/" + item.gameObject.name + ".png", 205, 175);
                }
            }
        }
        else if (GameData.instance.GetlevelType() == GameData.AllLevel.fruit)
        {
            foreach (Transform item in this.transform.Find("fruit/Content").transform)
            {
                if (File.Exists(Application.persistentDataPath + "/" + item.gameObject.name + ".png"))
                {
                    item.transform.Find("target").GetComponent<Image>().sprite = LoadTexFromIO.instance.LoadTexture(Application.persistentDataPath + "/" + item.gameObject.name + ".png", 205, 175);
                }
            }
        }
        else if (GameData.instance.GetlevelType() == GameData.AllLevel.transport)
        {
            foreach (Transform item in this.transform.Find("transport/Content").transform)
            {
                if (File.Exists(Application.persistentDataPath + "/" + item.gameObject.name + ".png"))
                {
                    item.transform.Find("target").GetComponent<Image>().sprite = LoadTexFromIO.instance.LoadTexture(Application.persistentDataPath + "/" + item.gameObject.name + ".png", 205, 175);
                }
            }
        }
        else if (GameData.instance.GetlevelType() == GameData.AllLevel.food)
        {
            foreach (Transform item in this.transform.Find("food/Content").transform)
            {
                if (File.Exists(Application.persistentDataPath + "/" + item.gameObject.name + ".png"))
                {
                    item.transform.Find("target").GetComponent<Image>().sprite = LoadTexFromIO.instance.LoadTexture(Application.persistentDataPath + "/" + item.gameObject.name + ".png", 205, 175);
                }
            }
        }
        else if (GameData.instance.GetlevelType() == GameData.AllLevel.vegetable)
        {
            foreach (Transform item in this.transform.Find("vegetable/Content").transform)
            {
                if (File.Exists(Application.persistentDataPath + "/" + item.gameObject.name + ".png"))
                {
                    item.transform.Find("target").GetComponent<Image>().sprite = LoadTexFromIO.instance.LoadTexture(Application.persistentDataPath + "/" + item.gameObject.name + ".png", 205, 175);
                }
            }
        }
        // Hiding the loading object also hides the sticker parented to it. If no branch matched,
        // the overlay is still hidden and no images are replaced.
        this.transform.Find("loading").gameObject.SetActive(false);
        // The evaluation check runs only after the overlay is gone.
        GameData.instance.isShowEvalute();
    }
    /// <summary>
    /// Has no logic of its own: it only calls GameData.instance.GetisShowAd, and since it returns
    /// void, nothing from that call is passed back.
    /// </summary>
    public void GetisShowAd()
    {
        GameData.instance.GetisShowAd();
    }
}
