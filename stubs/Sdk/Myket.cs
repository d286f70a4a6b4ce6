// Stands in for the Myket in-app billing plugin (namespace MyketPlugin): every purchase answers "unpaid"
// through purchaseFailedEvent.
using System;

namespace MyketPlugin
{
    public static class IABEventManager
    {
        public static event Action<MyketPurchase> purchaseSucceededEvent { add { } remove { } } // never raised: nothing is paid
        public static event Action<string> purchaseFailedEvent;
        public static event Action<MyketPurchase> consumePurchaseSucceededEvent { add { } remove { } } // never raised: nothing is owned
        public static event Action<string> consumePurchaseFailedEvent;
        internal static void PurchaseFailed(string error) => purchaseFailedEvent?.Invoke(error);
        internal static void ConsumeFailed(string error) => consumePurchaseFailedEvent?.Invoke(error);
    }

    public class MyketPurchase
    {
        public string ProductId { get; }
        public string PurchaseToken { get; }
    }

    public static class MyketIAB
    {
        static string key;

        public static void init(string publicKey) { key = publicKey; }

        public static void purchaseProduct(string productId)
        {
            if (key == null) { IABEventManager.PurchaseFailed("billing not initialised"); return; }
            IABEventManager.PurchaseFailed("purchase not paid");
        }

        /// <summary>
        /// Every consume answers through consumePurchaseFailedEvent with the product id appended,
        /// because this stub never records a purchase as owned.
        /// </summary>
        public static void consumeProduct(string productId) => IABEventManager.ConsumeFailed("item not owned: " + productId);
    }
}
