/*
 * Shows a rating prompt once the Show call count, saved in PlayerPrefs, reaches countShow, and
 * stops showing it for good once the player accepts. Accepting opens the app's comment page in an
 * Android store through a view intent, then hides the prompt.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Dalsaza.Controller.Rate
{
    public class Rate : MonoBehaviour
    {
        [Header("-> UI")]
        public Button accept_btn;
        public Button cancle_btn;

        [Header("-> Data")]
        public int countShow = 5;
        /// <summary>
        /// Call counter kept in PlayerPrefs, so it survives restarts.
        /// </summary>
        int now
        {
            set => PlayerPrefs.SetInt("nowRate", value);
            get => PlayerPrefs.GetInt("nowRate", 0);
        }

        bool isRate
        {
            set => PlayerPrefs.SetInt("Rate", value ? 1 : 0);
            get => PlayerPrefs.GetInt("Rate", 0) == 1;
        }

        void Awake()
        {
            accept_btn.onClick.RemoveAllListeners();
            accept_btn.onClick.AddListener(RateUs);
            cancle_btn.onClick.RemoveAllListeners();
            cancle_btn.onClick.AddListener(Hide);
        }

        /// <summary>
        /// Each call adds 1 to the counter and then compares. With countShow 5 the fifth call shows
        /// the panel, and so does every call after it until the player rates.
        /// </summary>
        public void Show()
        {
            if (isRate)
                return;

            now++;
            if (now >= countShow)
                gameObject.SetActive(true);
        }

        [ContextMenu("Test Show")]
        void Test()
        {
            Show();
        }

        /// <summary>
        /// Builds an ACTION_VIEW intent for the store's comment URI with the app's package id and
        /// starts it from Unity's current activity. Any failure, such as no app able to handle the
        /// URI, is caught and only logged.
        /// </summary>
        public void RateUs()
        {
            string packageName;
            string path;

            packageName = Application.identifier;
            path = "myket://comment?id=" + packageName;

            try
            {
                AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
                AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");

                AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
                intent.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_VIEW"));
                intent.Call<AndroidJavaObject>("setData", uriClass.CallStatic<AndroidJavaObject>("parse", path));
                var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject context = unity.GetStatic<AndroidJavaObject>("currentActivity");
                context.Call("startActivity", intent);
            }
            catch
            {
                print("bazaar or myket nasb nist!");
            }
            // Set even when the intent failed, so the prompt never shows again after accept is
            // pressed.
            isRate = true;
            Hide();
        }

        /// <summary>
        /// Cancelling only hides the panel, so the next Show brings it back once the count has been
        /// reached.
        /// </summary>
        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
