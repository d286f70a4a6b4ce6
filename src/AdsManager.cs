/*
 * Wraps the Adivery SDK around a single rewarded-ad placement. Awake configures the SDK, preloads
 * the placement and registers a listener. Play either shows the ad or reports that none is ready.
 * The three callbacks passed to Play are kept in fields and run later from the listener's close
 * event, so only the callbacks from the most recent Play call ever fire. A rewarded close runs the
 * reward callback through GetReward, and a non-rewarded close runs the cancel callback.
 */
using System;
using UnityEngine;
using AdiveryUnity;

public class AdsManager : MonoBehaviour
{
    public string app_id = "YOUR_ADIVERY_APP_ID";
    public string rewarded_id = "YOUR_ADIVERY_REWARDED_PLACEMENT_ID";

    private static AdsManager _refrence;
    /// <summary>
    /// Awake sets the cached instance; the getter falls back to a scene search when Awake has not
    /// run yet or the cached object has been destroyed.
    /// </summary>
    public static AdsManager Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<AdsManager>();
            }
            return _refrence;
        }
    }
    public Action a_Cancle;
    public Action a_GetReward;
    public Action a_DonotExistAd;

    private AdiveryListener listener;
    /// <summary>
    /// Runs SDK configuration with app_id, then the preload request for rewarded_id, then listener
    /// registration, in that order.
    /// </summary>
    private void Awake()
    {
        _refrence = this;
        
        // initialize adivery
        Adivery.Configure(app_id);

        // pre load  ad
        Adivery.PrepareRewardedAd(rewarded_id);

        // add listener for events
        listener = new AdiveryListener();
        listener.OnError += OnError;
        listener.OnRewardedAdLoaded += OnRewardedLoaded;
        listener.OnRewardedAdClosed += OnRewardedClosed;
        Adivery.AddListener(listener);
    }

    /// <summary>
    /// Detaches the three handlers from the listener so its events no longer call into this
    /// component.
    /// </summary>
    void OnDestroy()
    {
        listener.OnError -= OnError;
        listener.OnRewardedAdLoaded -= OnRewardedLoaded;
        listener.OnRewardedAdClosed -= OnRewardedClosed;
    }
    #region->ActionAds

    public void OnRewardedLoaded(System.Object caller, string placementId)
    {
    }
    /// <summary>
    /// reward.IsRewarded picks between the reward path and the cancel callback; each callback is
    /// skipped when null.
    /// </summary>
    public void OnRewardedClosed(System.Object caller, AdiveryReward reward)
    {
        if (reward.IsRewarded)
        {
            GetReward(rewarded_id);
        }
        else
        {
            print("DoNotLoadReward");
            if (a_Cancle != null) a_Cancle();
        }
    }
    public void OnError(System.Object caller, AdiveryError args)
    {
        Debug.Log("placement: " + args.PlacementId + " error: " + args.Reason);
    }
    #endregion
    /// <summary>
    /// The callbacks are stored before the load check, so they replace earlier ones even when no ad
    /// is loaded and the not-available callback runs at once.
    /// </summary>
    public void Play(Action _a_GetReward, Action _a_Cancle, Action _a_DonotExist)
    {
        a_GetReward = _a_GetReward;
        a_DonotExistAd = _a_DonotExist;
        a_Cancle = _a_Cancle;

        if (Adivery.IsLoaded(rewarded_id))
        {
            print("ShowAds");
            Adivery.Show(rewarded_id);
        }
        else
        {
            print("DonotLoadAds");
            if (a_DonotExistAd != null) a_DonotExistAd();
        }
    }

    public bool IsLoadedAds()
    {
        return Adivery.IsLoaded(rewarded_id);
    }

    /// <summary>
    /// The id argument is ignored; only the stored reward callback runs, if set.
    /// </summary>
    public void GetReward(string id)
    {
        if (a_GetReward != null) a_GetReward();
    }
}
