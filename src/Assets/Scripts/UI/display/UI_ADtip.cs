/*
 * Closes an ad tip: the quit handler plays the button sound and destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_ADtip : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    public void QuitBtnClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();
        Destroy(this.gameObject);
    }
}
