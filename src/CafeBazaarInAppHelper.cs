/*
 * Routes Cafe Bazaar purchases by item index to AndroidBridge. Store results come back by product
 * id and are forwarded to InAppPurchases. In debug builds and on non-Android platforms the store
 * is skipped and the purchase is reported done at once with an empty token.
 */
using UnityEngine;
using System.Collections;


public class CafeBazaarInAppHelper : MonoBehaviour
{
    public string base64Key;
    public static bool BuyCoins = false;
    public static string purchasingItemID = "";
    static CafeBazaarInAppHelper _instance;

    private string correctWaitText;

    public delegate void inAppPurchaseDoneDelegate(int index, bool successful, string desc);
    private inAppPurchaseDoneDelegate doneMethod;
    private int index;
    private float time;

    public static CafeBazaarInAppHelper Instance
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

    /// <summary>
    /// Call this after Awake so that Instance exists. The key is trimmed so that stray whitespace
    /// from the Inspector is not passed on.
    /// </summary>
    public void Init()
    {
        AndroidBridge.Instance.SetBase64Key(base64Key.Trim());
    }

    public void BuyProduct(int index)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("in-app item #" + index.ToString() + " requested");
        
            this.index = index;
            // In a debug build on Android, the purchase succeeds at once with an empty token and
            // the store is never contacted.
            if (Debug.isDebugBuild)
            {
                InAppPurchaseDone(index, "");
               
            }
            else
            {
                print("Dopurches");
				// The item's id and consumable flag come from InAppPurchases.items, so index must
				// be a valid position in that array.
				AndroidBridge.Instance.DoPurchase(InAppPurchases.Instance.items[index].id,
					InAppPurchases.Instance.items[index].isConsumable);

            }

        }
        else
        {
            InAppPurchaseDone(index, "");
        }
    }


    /// <summary>
    /// After the given number of seconds this invokes doneMethod with a fixed token, if doneMethod
    /// is set.
    /// </summary>
    IEnumerator DoIAPIn(float wait, int index)
    {
        yield return new WaitForSeconds(wait);
        if (doneMethod != null)
            doneMethod(index, true, "[simulated_token]");
    }

    /// <summary>
    /// Ids are compared case-insensitively, and only the first match is forwarded. If no item
    /// matches, nothing is reported.
    /// </summary>
    public void InAppPurchaseDone(string id, string token)
    {
        for (int i = 0; i < InAppPurchases.Instance.items.Length; i++)
        {
            if (InAppPurchases.Instance.items[i].id.ToLower() == id.ToLower())
            {
                InAppPurchases.Instance.InAppPurchaseDone(i, token);
                break;
            }
        }

    }

    public void InAppPurchaseDone(int index, string token)
    {
        InAppPurchases.Instance.InAppPurchaseDone(index, token);
    }

    public void InAppPurchaseFailed(string message)
    {
        print("MassageBazar===" + message);
        InAppPurchases.Instance.InAppPurchaseFailed(message);
    }
}
