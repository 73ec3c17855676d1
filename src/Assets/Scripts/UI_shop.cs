/*
 * A purchase dialog for the single product selected by cType. Start sets the info text and hides
 * the banner while no-ads is not owned; OnDestroy shows the banner again under the same test.
 * Start also subscribes to purchase success, which closes the dialog. Buying goes through a
 * parental gate; its agree and decline handlers both unhook from the gate and destroy it, and only
 * agreement starts the purchase.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UI_shop : MonoBehaviour
{
    public enum shopType
    {
        animal = 0,
        fruit = 1,
        transport = 2,
        Noads = 3,
    }
    public shopType cType;
    private ParentalGate parentalGate;

    void Start()
    {
        // The price text is filled in even when the checks below end up hiding txt_info.
        transform.Find("txt_info").GetComponent<Text>().text = "付费" + ADManager.instance.GetNoAdAmount().ToString() + "元移除强制广告";
        if (cType == shopType.Noads)
        {
            transform.Find("txt_msg").gameObject.SetActive(ADManager.instance.ShowAdTip());
        }
        if (!IapManager.instance.isBuyNoads())
        {
            ADManager.instance.Hidebanner();
        }
        // txt_info stays visible only when both AdRemoved and ShowAdTip return true.
        if (ADManager.instance.AdRemoved())
        {
            if (ADManager.instance.ShowAdTip())
            {
                transform.Find("txt_info").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("txt_info").gameObject.SetActive(false);
            }

        }
        else
        {
            transform.Find("txt_info").gameObject.SetActive(false);
        }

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
        // When the pay_estimate switch is off, no gate is created and the msg panel is shown
        // instead.
        if (IapManager.instance.SwitchState("pay_estimate"))
        {
            parentalGate = UIManager.instance.ShowParentalGate(GameObject.Find("Canvas").transform);
            // Each buy click creates a new gate and replaces parentalGate, so the handlers unhook
            // and destroy the most recent gate.
            parentalGate.onParentAgree += OnParentAgree;
            parentalGate.onParentNotAgree += OnParentNotAgree;
        }
        else
        {
            transform.Find("msg").gameObject.SetActive(true);
        }
    }
    private void OnParentAgree()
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
            case shopType.Noads:
                IapManager.instance.BuyNoads();
                break;

            default:
                break;
        }

        // Unsubscribing before Destroy keeps the gate's events from still referring to this
        // dialog.
        parentalGate.onParentAgree -= OnParentAgree;
        parentalGate.onParentNotAgree -= OnParentNotAgree;
        Destroy(parentalGate.gameObject);
    }

    private void OnParentNotAgree()
    {
        parentalGate.onParentAgree -= OnParentAgree;
        parentalGate.onParentNotAgree -= OnParentNotAgree;
        Destroy(parentalGate.gameObject);
    }

    void OnDestroy()
    {
        PluginManager.Instance.OnPurchaseSuccessEvent -= OnPurchaseSucceed;
        if (!IapManager.instance.isBuyNoads())
        {
            ADManager.instance.Showbanner();
        }

    }
    private void OnPurchaseSucceed(string iapid)
    {
        AnalyAdapter.getInstance().payProp(3,iapid, 1, 3);
        gameObject.SetActive(false);
        // Destroying the dialog runs OnDestroy, which removes this handler and shows the banner
        // again unless no-ads is now owned.
        Destroy(gameObject);
    }
    public void msgQuitClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();
        transform.Find("msg").gameObject.SetActive(false);
    }
}
