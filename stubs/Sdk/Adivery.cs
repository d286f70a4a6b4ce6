// Stands in for the Adivery ads SDK (namespace AdiveryUnity): no ad is ever available.
// AdiveryError and AdiveryReward come from src/AdiveryUnity/AdiveryError.cs.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdiveryUnity
{
    public static class Adivery
    {
        // The listeners added so far (a test may raise their events, e.g. OnRewardedAdClosed).
        public static readonly List<AdiveryListener> Listeners = new List<AdiveryListener>();
        public static void Configure(string appId) { }
        public static void PrepareRewardedAd(string placementId) { }
        public static void PrepareInterstitialAd(string placementId) { }
        public static void AddListener(AdiveryListener listener) { Listeners.Add(listener); }
        public static bool IsLoaded(string placementId) => false;
        public static void Show(string placementId) { }
    }

    public class AdiveryListener
    {
        public EventHandler<AdiveryError> OnError;
        public EventHandler<string> OnRewardedAdLoaded;
        public EventHandler<AdiveryReward> OnRewardedAdClosed;
    }

    public class NativeAd
    {
        public readonly string placementId;
        public NativeAd(string placementId) { this.placementId = placementId; }
        public void LoadAd() { }
        public void RecordClick() { }
        public string GetHeadline() => null;
        public string GetDescription() => null;
        public string GetCallToAction() => null;
        public Texture2D GetIconTexture2D() => null;
    }
}
