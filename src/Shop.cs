/*
 * Owns a list of shop items, wires each one to its ItemShopController on Awake, and runs purchases
 * through InAppPurchase. Purchuse stores the chosen item, callback and reward transforms in fields
 * that SuccessBuy reads once the store reports success.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{
    public Item[] items;

    public GameObject shopPanel;
    void Init()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].Init(this);
        }
        if (shopPanel != null)
        {

            shopPanel.SetActive(false);




        }
    }
    /// <summary>
    /// Awake runs before OnEnable, so the panel hidden by Init is shown again when this component
    /// is enabled.
    /// </summary>
    private void Awake()
    {
        Init();
    }

    public void Start()
    {

    }

    internal void OnEnable()
    {
        if (shopPanel!=null)
        {
            shopPanel.SetActive(true);
        }
    }

    [System.Serializable]
    public class Item
    {
        public string name;
        public Sprite icon;
        public string price;

        public CurrencyManager.CurrencyNeeded[] reward;
        public ItemShopController item;
        public bool Bestselling;

        public void Init(Shop _shop)
        {
            item.Init(this,_shop);
        }
    }

    #region Purchuse

    Item selectedItem;
    Transform trStartShowReward;
    Transform trParent;
    /// <summary>
    /// Each call overwrites the stored item, callback and transforms, so a second call made before
    /// the store answers replaces the data of the first.
    /// </summary>
    public void Purchuse(Shop.Item _item , System.Action _a_SuccessfulPurchase,Transform _trStartShowReward,Transform _trParent)
    {
        a_SuccessfulPurchase = _a_SuccessfulPurchase;
        selectedItem = _item;
        trStartShowReward = _trStartShowReward;
        trParent = _trParent;
        InAppPurchase.Instance.Purchase(_item, item =>
        {
            print("Succcess");
            SuccessBuy(true);
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Shop:" + selectedItem.name + ":Success" );

        }, () =>
        {
            // On failure only the error panel is shown; the stored callback is not invoked.
            print("Fail");
            ErrorBuy.Instance.Active();
        });
    }

    event System.Action a_SuccessfulPurchase;
    public void SuccessBuy(bool _bool)
    {

        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Shop:" + selectedItem.name + ":Success");
        if (a_SuccessfulPurchase != null)
        {
            a_SuccessfulPurchase();
        }

        // Adds the rewards from last to first, after the item's callback has marked it as bought.
        for (int i = selectedItem.reward.Length - 1; i >= 0; i--)
        {
            CurrencyManager.Instance.AddCurrency(selectedItem.reward[i], true, true, trStartShowReward, trParent,true);
        }
    }
    #endregion
}
