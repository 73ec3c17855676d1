/*
 * Reads a redemption code from the InputField child and hands it to IapManager; quitting destroys
 * the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_Exchange : MonoBehaviour {

    // Use this for initialization
    void Start () {}
	
	// Update is called once per frame
	void Update () {
		
	}
		
    public void QuitBrnClick (Button button)
    {
		AudioManager.instance.PlayButtonSound ();
        Destroy (this.gameObject);
    }

    public void ConfirmBtnClick(Button button)
    {
        string code = transform.Find("InputField").GetComponent<InputField>().text;
        // The text is passed exactly as typed, with no check for an empty field.
        IapManager.instance.UseRedemptionCode(code);
    }
}
