// Stands in for the Myket in-app billing plugin (namespace MyketPlugin): every purchase answers "unpaid"
// through purchaseFailedEvent. Only a test may set MyketIAB.TestPaid to make the store answer paid.
using System;

namespace MyketPlugin
{
    public static class IABEventManager
    {
        public static event Action<MyketPurchase> purchaseSucceededEvent;
        public static event Action<string> purchaseFailedEvent;
        public static event Action<MyketPurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;
        internal static void PurchaseSucceeded(MyketPurchase p) => purchaseSucceededEvent?.Invoke(p);
        internal static void PurchaseFailed(string error) => purchaseFailedEvent?.Invoke(error);
        internal static void ConsumeSucceeded(MyketPurchase p) => consumePurchaseSucceededEvent?.Invoke(p);
        internal static void ConsumeFailed(string error) => consumePurchaseFailedEvent?.Invoke(error);
    }

    public class MyketPurchase
    {
        public string ProductId { get; }
        public string PurchaseToken { get; }
        public MyketPurchase(string productId, string purchaseToken) { ProductId = productId; PurchaseToken = purchaseToken; }
    }

    public static class MyketIAB
    {
        // Test-only hook: false (the default) means the store answers unpaid.
        public static bool TestPaid;
        static string key;
        static readonly System.Collections.Generic.HashSet<string> owned = new System.Collections.Generic.HashSet<string>();

        public static void init(string publicKey) { key = publicKey; }

        public static void purchaseProduct(string productId)
        {
            if (key == null) { IABEventManager.PurchaseFailed("billing not initialised"); return; }
            if (!TestPaid) { IABEventManager.PurchaseFailed("purchase not paid"); return; }
            owned.Add(productId);
            IABEventManager.PurchaseSucceeded(new MyketPurchase(productId, Guid.NewGuid().ToString("N")));
        }

        public static void consumeProduct(string productId)
        {
            if (owned.Remove(productId)) IABEventManager.ConsumeSucceeded(new MyketPurchase(productId, null));
            else IABEventManager.ConsumeFailed("item not owned: " + productId);
        }
    }
}
