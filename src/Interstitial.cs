/*
 * Shows full-screen interstitial ads through the Adivery SDK. Awake makes this the singleton and
 * asks the SDK to prepare the placement. Play shows the ad only if it has loaded; otherwise it
 * runs the given fallback, so the caller can go on without the ad.
 */
using System;
using UnityEngine;
using AdiveryUnity;

public class Interstitial : MonoBehaviour
{
    public string interstitial_id = "YOUR_ADIVERY_INTERSTITIAL_PLACEMENT_ID";

    private static Interstitial _refrence;
    public static Interstitial Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<Interstitial>();
            }
            return _refrence;
        }
    }

    private void Awake()
    {
        _refrence = this;
        Adivery.PrepareInterstitialAd(interstitial_id);
    }

    public void Play(Action _a_DonotExist)
    {
        if (Adivery.IsLoaded(interstitial_id))
        {
            print("ShowAds");
            Adivery.Show(interstitial_id);
        }
        else
        {
            print("DonotLoadAds");
            if (_a_DonotExist != null) _a_DonotExist();
        }
    }
}
