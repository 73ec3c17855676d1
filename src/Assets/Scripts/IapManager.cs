/*
 * Tracks four in-app purchases, each an ItemType with its index and store id, and forwards buying,
 * restore checks, switches, redemption codes and clipboard calls to IAPScript. Bought flags are
 * read from PlayerPrefs when the lazily created, scene-surviving object awakes, and turn true,
 * saved as 1, when PluginManager reports a purchase or restore of a matching id. The isBuy methods
 * only read those flags.
 */
using System.Collections.Generic;
using UnityEngine;

public enum ItemType
{
    animal,
    fruit,
    transport,
    noads
}

/// <summary>
/// 内购管理，购买状态由商店的成功事件设置并保存在PlayerPrefs
/// </summary>
public class IapManager : MonoBehaviour
{
    private static IapManager _instance;
    public static IapManager instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject();
                go.name = "IapManager";
                _instance = go.AddComponent<IapManager>();
            }
            return _instance;
        }
    }
    private IAPScript iap = new IAPScript();
    private List<Goods> goodsList = new List<Goods>();

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // Store ids double as PlayerPrefs keys; the indices 0 to 3 follow ItemType order.
        AddGoods(ItemType.animal, 0, "com.coloring.animal");
        AddGoods(ItemType.fruit, 1, "com.coloring.fruit");
        AddGoods(ItemType.transport, 2, "com.coloring.transport");
        AddGoods(ItemType.noads, 3, "com.coloring.noads");
        iap.SetGameObjectNameForIAP(gameObject.name);
        //先于监听同一事件的界面更新购买状态
        PluginManager.Instance.OnPurchaseSuccessEvent += OnPurchaseSuccess;
        PluginManager.Instance.OnRestoreSuccessEvent += OnPurchaseSuccess;
    }

    void OnDestroy()
    {
        // Unsubscribes both handlers so PluginManager stops calling into this destroyed manager.
        PluginManager.Instance.OnPurchaseSuccessEvent -= OnPurchaseSuccess;
        PluginManager.Instance.OnRestoreSuccessEvent -= OnPurchaseSuccess;
    }

    private void AddGoods(ItemType type, int itemIdx, string iapId)
    {
        // GetInt gives 0 for an unset key, so an item counts as bought only once 1 has been saved
        // under its id.
        goodsList.Add(new Goods(type, itemIdx, iapId, PlayerPrefs.GetInt(iapId) == 1));
    }

    private Goods GetGoods(ItemType type)
    {
        // List.Find returns null when no Goods has the type; Awake adds one for each of the four
        // ItemType values.
        return goodsList.Find(goods => goods.type == type);
    }

    private void OnPurchaseSuccess(string iapId)
    {
        // Restores take the same path as purchases; an id not in the list changes nothing.
        foreach (Goods goods in goodsList)
        {
            if (goods.iapId == iapId)
            {
                goods.isBuy = true;
                PlayerPrefs.SetInt(iapId, 1);
            }
        }
    }

    public bool isBuyAnimal()
    {
        return GetGoods(ItemType.animal).isBuy;
    }

    public bool isBuyFruit()
    {
        return GetGoods(ItemType.fruit).isBuy;
    }

    public bool isBuyTransport()
    {
        return GetGoods(ItemType.transport).isBuy;
    }

    public bool isBuyNoads()
    {
        return GetGoods(ItemType.noads).isBuy;
    }

    public void BuyAnimal()
    {
        // This only starts the purchase; isBuyAnimal turns true later, when OnPurchaseSuccess
        // receives the id.
        iap.PurchaseById(GetGoods(ItemType.animal).iapId, SkuType.Managed);
    }

    public void BuyFruit()
    {
        iap.PurchaseById(GetGoods(ItemType.fruit).iapId, SkuType.Managed);
    }

    public void BuyTransport()
    {
        iap.PurchaseById(GetGoods(ItemType.transport).iapId, SkuType.Managed);
    }

    public void BuyNoads()
    {
        iap.PurchaseById(GetGoods(ItemType.noads).iapId, SkuType.Managed);
    }

    public void CheckIAP()
    {
        iap.CheckIAP();
    }

    public bool SwitchState(string switchid)
    {
        return iap.SwitchState(switchid);
    }

    public void CopyToClip(string msg)
    {
        iap.CopyToClip(msg);
    }

    public bool GoWechat()
    {
        return iap.GoWechat();
    }

    public void UseRedemptionCode(string code)
    {
        iap.UseRedemptionCode(code);
    }
}
