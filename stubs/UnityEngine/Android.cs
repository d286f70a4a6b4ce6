// Stands in for UnityEngine.AndroidJavaObject/AndroidJavaClass: there is no Java, so calls do nothing and return
// default, except the Bazaar purchase activity, which answers the game's bridge (by UnitySendMessage) next frame, and
// a view intent: Unity's current activity, an Intent with its action and data, a parsed Uri, and startActivity,
// which logs the intent it was given (no app is opened).
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;
        string action, data; // an Intent's action and data; a Uri's text
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            if (className == "android.app.Activity" && methodName == "startActivity" && args.Length > 0)
                Debug.Log("Android: startActivity " + args[0]);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            if (className != "android.content.Intent" || args.Length == 0) return default;
            if (methodName == "setAction") action = args[0] as string;
            else if (methodName == "setData") data = (args[0] as AndroidJavaObject)?.data;
            else return default;
            return this is T self ? self : default; // the Intent's setters return the Intent
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (className == "android.net.Uri" && methodName == "parse" && args.Length > 0 && typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject("android.net.Uri") { data = args[0] as string };
            return default;
        }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "android.content.Intent" && fieldName == "ACTION_VIEW" && typeof(T) == typeof(string))
                return (T)(object)"android.intent.action.VIEW";
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject("android.app.Activity");
            return default;
        }

        public override string ToString() => className == "android.content.Intent" ? "Intent { act=" + action + " dat=" + data + " }" : className;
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
