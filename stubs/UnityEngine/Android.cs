// Stands in for UnityEngine.AndroidJavaObject/AndroidJavaClass: there is no Java, so calls do nothing and return
// default, except the Bazaar purchase activity, which answers the game's bridge (by UnitySendMessage) next frame.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) => default;
        public T CallStatic<T>(string methodName, params object[] args) => default;
        public T GetStatic<T>(string fieldName) => default;
        public void Dispose() { }

        public void CallStatic(string methodName, params object[] args)
        {
            if (className == "com.bazaar.purchase.BuyActivity" && methodName == "OpenActivityForPurchase")
                AndroidJavaClass.AnswerPurchase(args.Length > 0 ? args[0] as string : null);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        // Tests only: sku -> purchase data makes the Bazaar store answer "paid"; unset or null answer = unpaid.
        public static Func<string, string> BazaarPurchaseData { get; set; }

        public AndroidJavaClass(string className) : base(className) { }

        internal static void AnswerPurchase(string sku)
        {
            string data = BazaarPurchaseData?.Invoke(sku);
            Engine.Post(() =>
            {
                var bridge = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(m => m.GetType().GetMethod("PurhcaseFailed", new[] { typeof(string) }) != null);
                if (bridge == null) return;
                if (data != null) Engine.SendMessage(bridge.gameObject, "PurhcaseSucceed", sku + "," + data);
                else Engine.SendMessage(bridge.gameObject, "PurhcaseFailed", "Purchase failed: payment was not made");
            });
        }
    }
}
