/*
 * Wraps InAppPurchases.Buy for a Shop.Item. It keeps the item and the caller's success and error
 * callbacks in fields, and the store result selects which callback runs.
 */
using UnityEngine;

public class InAppPurchase : MonoBehaviour
{
    private static InAppPurchase instance;

    private System.Action<Shop.Item> _onSuccess;
    private System.Action _onError;

    private Shop.Item _product;

    public static InAppPurchase Instance
    {
        get { return instance; }
    }


    void Awake()
    {
        instance = this;
    }

    public void Purchase(Shop.Item product, System.Action<Shop.Item> onSuccess, System.Action onError)
    {
        // These fields are shared across calls. A new Purchase before the previous result arrives
        // overwrites them, and the earlier caller gets no callback.
        _onSuccess = onSuccess;
        _onError = onError;
        _product = product;

        // The item is looked up by its name. The index and description from the result are
        // ignored; only the success flag is used.
        InAppPurchases.Instance.Buy(product.name,
            ((int index, bool successful, string desc) =>
            {
                if (successful)
                    OnSuccess();
                else
                    OnFail();
            })
        );
    }
    public void OnSuccess()
    {
        if(_onSuccess != null)
            _onSuccess.Invoke(_product);
    }

    public void OnFail()
    {
        if (_onError != null)
            _onError.Invoke();
    }
}
