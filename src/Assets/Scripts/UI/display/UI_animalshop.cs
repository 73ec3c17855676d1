/*
 * Sells one pack, chosen by cType, behind a parental gate. A buy click opens the gate under the
 * Canvas and subscribes to both of its answers. Agreeing calls the matching IapManager purchase.
 * Either answer unsubscribes and destroys the gate. The shop listens for purchase success from
 * Start until OnDestroy, and any success closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_animalshop : MonoBehaviour
{
    /// <summary>
    /// Set on each buy click and read by both answer handlers to unsubscribe from and destroy that
    /// gate.
    /// </summary>
    ParentalGate parentalGate;
	public enum shopType
	{
		animal,
		fruit,
		transport
	}
	public shopType cType=shopType.animal;

    // Use this for initialization
    void Start()
    {
		PluginManager.Instance.OnPurchaseSuccessEvent += OnPurchaseSucceed;
    }

    public void QuitBtnClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();
		gameObject.SetActive(false);
        Destroy(gameObject);
    }

    public void BuyBtnClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();
        parentalGate = UIManager.instance.ShowParentalGate(GameObject.Find("Canvas").transform);
        parentalGate.onParentAgree += OnParentAgree;
        parentalGate.onParentNotAgree += OnParentNotAgree;
    }

    void OnParentAgree()
    {
        switch (cType)
        {
            case shopType.animal:
                IapManager.instance.BuyAnimal();
                break;
            case shopType.fruit:
                IapManager.instance.BuyFruit();
                break;
            case shopType.transport:
                IapManager.instance.BuyTransport();
                break;
            default:
                break;
        }
        parentalGate.onParentAgree -= OnParentAgree;
        parentalGate.onParentNotAgree -= OnParentNotAgree;
        Destroy(parentalGate.gameObject);
    }

    void OnParentNotAgree()
    {
        parentalGate.onParentAgree -= OnParentAgree;
        parentalGate.onParentNotAgree -= OnParentNotAgree;
        Destroy(parentalGate.gameObject);
    }

    void OnDestroy()
	{
		PluginManager.Instance.OnPurchaseSuccessEvent -= OnPurchaseSucceed;
	}

	/// <summary>
	/// The iapid is not checked, so a success for any product closes this shop.
	/// </summary>
	void OnPurchaseSucceed(string iapid)
	{
		gameObject.SetActive(false);
		Destroy(gameObject);
	}
}
