/*
 * Wraps the native store adapter so game code can ask for purchases, restores, queries, redemption
 * codes, clipboard copies and feature switches without checking the platform itself. Each method
 * that reaches the adapter first tests whether the player runs on iOS or Android, and only then
 * forwards to IapAdapter.getInstance(). In the editor or on desktop those calls do nothing, and
 * the bool methods return false. The class keeps no state of its own, so its methods can be called
 * in any order.
 */
using UnityEngine;

public class IAPScript
{
	/// <summary>
	/// Hands a GameObject name to the adapter; on other platforms the name is dropped.
	/// </summary>
	public void SetGameObjectNameForIAP(string gameObjectName)
	{
        if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
        	IapAdapter.getInstance().setGameObjectName(gameObjectName);
        }
	}
    
    public void GetIAPInfoById(string productId)
    {
        if(Application.platform != RuntimePlatform.IPhonePlayer)
        {
            if(Application.platform == RuntimePlatform.Android)
            {
            }
        }
    }
   
	public void CheckIAP()
	{
        if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            IapAdapter.getInstance().checkIAP();
        }
	}

    public void UseRedemptionCode(string code)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
             IapAdapter.getInstance().UseRedemptionCode(code);
        }
    }

    public void CopyToClip(string msg)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            IapAdapter.getInstance().CopyToClip(msg);
        }
    }

    /// <summary>
    /// Falls back to false off-device, so every named switch reads as off in the editor.
    /// </summary>
    public bool SwitchState(string switchName)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            return IapAdapter.getInstance().SwitchState(switchName);
        }
        return false;
    }

    /// <summary>
    /// Returns the adapter's answer on iOS and Android and false everywhere else.
    /// </summary>
    public bool GoWechat()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            return IapAdapter.getInstance().GoWechat();
        }
        return false;
    }

    /// <summary>
    /// Converts the enum to the string the adapter expects: Managed maps to "Managed" and any other
    /// SkuType value to "Unmanaged". The defaults send price 1 with an empty name and description.
    /// </summary>
    public void PurchaseById(string productId,SkuType skuType,int price = 1,string productName = "",string productDesc = "")
    {
        if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            string skuTypeStr = skuType == SkuType.Managed ? "Managed" : "Unmanaged";
            IapAdapter.getInstance().purchase(productId, skuTypeStr, price, productName, productDesc);
        }
    }

    /// <summary>
    /// Sends the adapter's parameterless restore request, the same call RestoreAllPurchases makes.
    /// </summary>
    public void RestorePurchaseById(string productId)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            IapAdapter.getInstance().restore();
        }
    }

    public void RestoreAllPurchases()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            IapAdapter.getInstance().restore();
        }
    }
    /// <summary>
    /// Forwards a query request to the adapter on iOS and Android only.
    /// </summary>
    public void query()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            IapAdapter.getInstance().query();
        }
    }
}
