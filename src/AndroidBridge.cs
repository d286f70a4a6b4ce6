/*
 * Bridges Unity code to Android native plugins for purchases, alarms, timers, toasts, email,
 * rating and sharing. One persistent instance receives native purchase results through
 * PurhcaseSucceed and PurhcaseFailed and forwards them to InAppPurchases. The other public methods
 * each look up the current activity and make one static call on a native Java class, under the
 * same method name. Purchase calls record the requested sku in lastSku and pass the key stored by
 * SetBase64Key, so that key must be set before any purchase starts.
 */
using System;
using System.IO.Compression;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;
using UnityEngine.Networking;
using UnityEngine.UI;



// ReSharper disable once IdentifierTypo
public class AndroidBridge : MonoBehaviour {
        /// <summary>
        /// Key handed to every native purchase call; it stays null until SetBase64Key runs, and
        /// null is then what the native side receives.
        /// </summary>
        private string base64;
        private static AndroidBridge _instance;

        public void SetBase64Key(string base64Key) {
                base64 = base64Key;
        }

        /// <summary>
        /// Keeps the first instance alive across scene loads with DontDestroyOnLoad and destroys
        /// the GameObject of any later duplicate, so exactly one bridge exists.
        /// </summary>
        void Awake () {
                if (_instance == null)
                {
                        _instance = this;
                        DontDestroyOnLoad (this.gameObject);
                } else
                {
                        Destroy (this.gameObject);
                }

        }

        /// <summary>
        /// Null until the first Awake has run, so code that reads it during another component's
        /// Awake may get null.
        /// </summary>
        public static AndroidBridge Instance
        {
                get
                {
                        return _instance;
                }
        }
        /// <summary>
        /// Expects result as the sku, a comma, then the purchase data, and splits at the first
        /// comma only, so commas inside the data are kept: "gem10,{a,b}" gives comaIndex 5, sku
        /// "gem10" and purchaseData "{a,b}" (length 11-5-1 = 5). A string with no comma makes
        /// IndexOf return -1, and Substring then throws.
        /// </summary>
        public void PurhcaseSucceed(string result)
        {

                var comaIndex = result.IndexOf(",");;
                string sku = result.Substring(0, comaIndex);
                string purchaseData = result.Substring(comaIndex+1, result.Length-comaIndex-1);

                StartCoroutine (ServerAcceptPurchase());
                Log("purchase succeeded: " + sku);
                // Looks up the sku among the InAppPurchases items and fires the pending callback
                // with the data as its token; the consumable flag it returns is not used here.
                InAppPurchases.Instance.InAppPurchaseDone(sku, purchaseData);

        }

        public IEnumerator ServerAcceptPurchase() {
                yield return new WaitForSeconds (0.1f);
        }

        /// <summary>
        /// Passes the native failure message unchanged to InAppPurchases, which reports it with the
        /// index of the most recent Buy call.
        /// </summary>
        public void PurhcaseFailed(string result) {
                print ("PurhcaseFailed");
                InAppPurchases.Instance.InAppPurchaseFailed (result);

        }

        public void SetDeviceID(string result) {
        }

        public void HasApplication(string _result) {
                if (_result.Equals ("1")) {

                } else { 

                }
        }

        /// <summary>
        /// Like every wrapper below, the using blocks look up and dispose the current activity, and
        /// the work itself is one static native call, here with the package name.
        /// </summary>
        public void SendAPK( string package) {
                using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                        using (var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                                var nativeCode = new AndroidJavaClass("com.rennovan.nativecode.AndroidNative");
                                nativeCode.CallStatic("SendAPK", package);
                        }
                }
        }

        public void Rate(string link) {
                using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                        using (var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                                var nativeCode = new AndroidJavaClass("com.rennovan.nativecode.AndroidNative");
                                nativeCode.CallStatic("Rate", link);
                        }
                }
        }

        public void ShowToast(string str) {
                using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                        using (var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                                var nativeCode = new AndroidJavaClass("com.rennovan.nativecode.AndroidNative");
                                nativeCode.CallStatic("ShowToast", str);
                        }
                }
        }

        public void SendEmail(string to, string subject, string text)
        {
                using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                        using (var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                                var nativeCode = new AndroidJavaClass("com.rennovan.nativecode.AndroidNative");
                                nativeCode.CallStatic("SendEmail", to, subject, text);
                        }
                }
        }

        public void ResetTimer() {
                using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                        using (var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                                var nativeCode = new AndroidJavaClass("com.rennovan.nativecode.AndroidNative");
                                nativeCode.CallStatic("ResetTimer");
                        }
                }
        }

        public void GetTimer() {
                using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                        using (var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                                var nativeCode = new AndroidJavaClass("com.rennovan.nativecode.AndroidNative");
                                nativeCode.CallStatic("GetTimer");
                        }
                }
        }

        public void StartTimerService() {
                using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                        using (var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                                var nativeCode = new AndroidJavaClass("com.rennovan.nativecode.AndroidNative");
                                nativeCode.CallStatic("StartTimerService");
                        }
                }
        }

        public void StopTimerService() {
                using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                        using (var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                                var nativeCode = new AndroidJavaClass("com.rennovan.nativecode.AndroidNative");
                                nativeCode.CallStatic("StopTimerService");
                        }
                }
        }



        /// <summary>
        /// Forwards id, title, body and sec in that order to the native side; the same id is the
        /// value CancelAlarm takes.
        /// </summary>
        public void SetAlarm(int id, string title, string body, int sec) {
                using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                        using (var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                                var nativeCode = new AndroidJavaClass("com.rennovan.nativecode.AndroidNative");
                                nativeCode.CallStatic("SetAlarm", id, title, body, sec);
                        }
                }
        }

        /// <summary>
        /// Sends only the id to the native side, matching the id given to SetAlarm.
        /// </summary>
        public void CancelAlarm(int id) {
                using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                        using (var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                                var nativeCode = new AndroidJavaClass("com.rennovan.nativecode.AndroidNative");
                                nativeCode.CallStatic("CancenlAlarm", id);
                        }
                }

        }

        /// <summary>
        /// Sku of the most recent DoPurchase or DoPurchaseWithCheck call, null until one of them
        /// runs; SucceedLastPurchase reuses it.
        /// </summary>
        string lastSku;

        /// <summary>
        /// Reopens the native purchase activity for lastSku with all three trailing flags true,
        /// unlike DoPurchase and DoPurchaseWithCheck, which pass false as the last one.
        /// </summary>
        public void SucceedLastPurchase() {
                using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                        using (var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                                var nativeCode = new AndroidJavaClass("com.bazaar.purchase.BuyActivity");
                                nativeCode.CallStatic("OpenActivityForPurchase", lastSku, base64,true,true,true);
                        }
                }
        }

        public void DoPurchase(string sku, bool isConsumable = false) {
                
                // The flag is negated before use, so the default false sends true as the fourth
                // argument and true sends false.
                isConsumable = !isConsumable;

                lastSku = sku;
                Log("try to purchase " + sku);
                Log("1try to purchase " + sku);
                using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                        Log("2try to purchase " + sku);
                        using (var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                                Log("3try to purchase " + sku);
                                var cls_CompassActivity = new AndroidJavaClass("com.bazaar.purchase.BuyActivity");
                                print("cls_CompassActivity ==" + cls_CompassActivity);
                                Log("4try to purchase " + sku);
                                cls_CompassActivity.CallStatic("OpenActivityForPurchase", sku,base64,true,isConsumable,false);
                                Log("5try to purchase " + sku);

                        }
                }
        }

        /// <summary>
        /// Same native call as DoPurchase except that the fourth flag is always true, whatever the
        /// item.
        /// </summary>
        public void DoPurchaseWithCheck(string sku) {
                Log("try to purchase item " + sku + " with check");
                lastSku = sku;
                using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                        using (var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
                                var nativeCode = new AndroidJavaClass("com.bazaar.purchase.BuyActivity");
                                nativeCode.CallStatic("OpenActivityForPurchase", sku, base64,true,true,false);
                        }
                }

        }

        /// <summary>
        /// Static, so code without a bridge instance can log; it goes straight to Debug.Log.
        /// </summary>
        public static void Log(string l) {
                Debug.Log(l);
        }
}
