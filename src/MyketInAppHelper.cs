/*
 * Connects the Myket plugin to InAppPurchases. It starts purchases by item index, forwards success
 * and failure events, and consumes a product only after InAppPurchases accepts the purchase. Event
 * handlers stay subscribed only while this component is enabled.
 */
using UnityEngine;
using MyketPlugin;

public class MyketInAppHelper : MonoBehaviour
{
    static MyketInAppHelper _instance;

    public string Key;

    public static MyketInAppHelper Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        // The last instance to run Awake becomes the shared Instance.
        _instance = this;
    }

    public void Init()
    {
        MyketIAB.init(Key);
    }

    private void OnEnable()
    {
        // These subscriptions mirror the ones removed in OnDisable, so that a disabled or
        // destroyed helper is not called by the plugin.
        IABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        IABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        IABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        IABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    private void OnDisable()
    {
        IABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        IABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        IABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        IABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    /// <summary>
    /// Failed and successful consumption is received here but has no effect.
    /// </summary>
    private void consumePurchaseFailedEvent(string error)
    {

    }

    private void consumePurchaseSucceededEvent(MyketPurchase purchase)
    {

    }

    private void purchaseFailedEvent(string error)
    {
        InAppPurchases.Instance.InAppPurchaseFailed(error);
    }

    private void purchaseSucceededEvent(MyketPurchase purchase)
    {
        // A false result from InAppPurchases means the purchase was not accepted. In that case the
        // product is not consumed.
        if (InAppPurchases.Instance.InAppPurchaseDone(purchase.ProductId, purchase.PurchaseToken))
            MyketIAB.consumeProduct(purchase.ProductId);
    }

    public void BuyProduct(int index)
    {
		if (Application.platform == RuntimePlatform.Android)
		{
			// Index must be a valid position in InAppPurchases.items.
			MyketIAB.purchaseProduct(InAppPurchases.Instance.items[index].id);
		}
		else
		{
            // Outside Android the store is bypassed and the item is granted at once with an empty
            // token.
            InAppPurchases.Instance.InAppPurchaseDone(index, "");
		}
    }
}
