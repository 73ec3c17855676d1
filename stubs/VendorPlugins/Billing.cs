// Stand-in for the vendor's billing plug-in (IapAdapter, SkuType, PluginManager): the store answers
// unpaid. Purchase, restore and checkIAP never report a success by themselves; only a test's own call
// to PluginManager plays the store's answer. Every redemption code is refused.
using System;
using System.Collections.Generic;

public enum SkuType
{
    Managed,
    Unmanaged
}

public class IapAdapter
{
    private static readonly IapAdapter instance = new IapAdapter();

    // the vendor's remote switches, set by the host; each is off unless set
    public readonly Dictionary<string, bool> switches = new Dictionary<string, bool>();
    // the purchases asked for, by product id
    public readonly List<string> purchases = new List<string>();
    public string clipboard;

    public static IapAdapter getInstance() { return instance; }

    public void setGameObjectName(string name) { }
    public void checkIAP() { }
    public void purchase(string productId, string skuType, int price, string productName, string productDesc) { purchases.Add(productId); }
    public void restore() { }
    public void query() { }
    public void UseRedemptionCode(string code) { }
    public void CopyToClip(string text) { clipboard = text; }
    public bool SwitchState(string name) { return switches.TryGetValue(name, out bool on) && on; }

    // there is no WeChat app
    public bool GoWechat() { return false; }
}

public class PluginManager
{
    public static PluginManager Instance { get; } = new PluginManager();

    public event Action<string> OnPurchaseSuccessEvent;
    public event Action<string> OnRestoreSuccessEvent;

    // the store's answers, played only by a test
    public void OnPurchaseSuccess(string productId) { if (OnPurchaseSuccessEvent != null) OnPurchaseSuccessEvent(productId); }
    public void OnRestoreSuccess(string productId) { if (OnRestoreSuccessEvent != null) OnRestoreSuccessEvent(productId); }
}
