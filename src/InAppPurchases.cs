/*
 * Holds the configured store items and routes purchases to the helper of the selected store. Buy
 * records the item index and a single callback, replacing any earlier one. In debug builds it then
 * reports success at once with a placeholder token; otherwise it asks the store helper to buy.
 * Results come back through InAppPurchaseDone or InAppPurchaseFailed, which call that stored
 * callback with the matched or saved index.
 */
using System;
using UnityEngine;

public class InAppPurchases : MonoBehaviour
{

    private static InAppPurchases _instance;
	public Stores Store;
	public StoreItems[] items;
	public delegate void inAppPurchaseDoneDelegate(int index,bool successful, string desc);
	private inAppPurchaseDoneDelegate doneMethod;
	public string waitText;
	private int index;
    public static InAppPurchases Instance { get { return _instance; } }

    [Serializable]
	public class StoreItems
	{
		public string id;
		public bool isConsumable;
	}

	public enum Stores
	{
		CafeBazaar,
		Myket,
	}

	public delegate void logged(string log);
	public event logged OnLog;

	/// <summary>
	/// Each Awake overwrites _instance, so the last InAppPurchases to wake becomes Instance.
	/// </summary>
	void Awake ()
	{
        _instance = this;
        Debug.Log("instance=" + _instance.name, _instance);
	}

	// Use this for initialization
	void Start ()
	{
		switch (Store) {
		case Stores.CafeBazaar:
			CafeBazaarInAppHelper.Instance.Init ();
			break;
		case Stores.Myket:
			MyketInAppHelper.Instance.Init ();
			break;
		}
	}
    /// <summary>
    /// Matches ids trimmed and lower-cased, so " Gem10" finds "gem10". An unknown id calls action
    /// with index -1, false and an empty description, then logs an error.
    /// </summary>
    public void Buy(string cafeID, inAppPurchaseDoneDelegate action = null)
    {
        int _index = -1;
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].id.Trim().ToLower() == cafeID.Trim().ToLower())
            {
                _index = i;
                break;
            }
        }
        if(_index !=-1)
        {
            Buy(_index, action);
            return;
        }

        if(action!=null)
        {
            action(-1, false, "");
        }
        Debug.LogError("IAP not found id: " + cafeID);
    }
    public void Buy (int index, inAppPurchaseDoneDelegate action = null)
	{
		Debug.Log ("in-app item #" + index + " requested");

		this.index = index;
		doneMethod = action;
		if (Debug.isDebugBuild) {
			print ("Debug.isDebugBuild");
			InAppPurchaseDone (index, "[simulated_token]");
		} else {
			switch (Store) {
			case Stores.CafeBazaar:
                    Debug.Log("cafe");
                    CafeBazaarInAppHelper.Instance.BuyProduct (index);
				break;
			case Stores.Myket:
                    Debug.Log("myket");
                    MyketInAppHelper.Instance.BuyProduct (index);
				break;
			}
		}
	}

	/// <summary>
	/// Waits the given seconds, then reports success for index with the placeholder token.
	/// </summary>
	System.Collections.IEnumerator DoIAPIn (float wait, int index)
	{
		yield return new WaitForSeconds (wait);
		print ("DoIAPIn");
		if (doneMethod != null)
			doneMethod (index, true, "[simulated_token]");
	}

    /// <summary>
    /// Compares lower-cased ids without trimming and returns the matched item's isConsumable; when
    /// no item matches, no callback fires and false is returned.
    /// </summary>
    public bool InAppPurchaseDone(string id,string token)
	{
		for (int i = 0; i < items.Length; i++) {
            if (items [i].id.ToLower () == id.ToLower ()) {
                InAppPurchaseDone(i, token);
                return items[i].isConsumable;
            }
		}
        return false;
	}

	public void InAppPurchaseDone (int index, string token)
	{
		print ("InAppPurchaseDone");
		if (doneMethod != null)
			doneMethod (index, true, token);
	}

	public void InAppPurchaseFailed (string message)
	{
		print("message==="+ message);
		print ("InAppPurchaseFailed");
		if (doneMethod != null)
			doneMethod (index, false, message);
	}

	public void Log (string s)
	{
		if (OnLog != null) {
			OnLog (s);
		}
	}
}
