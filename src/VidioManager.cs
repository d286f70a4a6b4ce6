/*
 * Plays rewarded videos through AdsManager and reports the outcome to one callback supplied by the
 * caller. The result is true when the video ends, and false when it is cancelled or no video is
 * available. The singleton reference is set in Awake, with a scene lookup as fallback. Only the
 * latest callback is kept, so if a second video starts before the first reports, any later result
 * from the first goes to the new caller.
 */
using System;
using UnityEngine;

public class VidioManager : MonoBehaviour
{
    private static VidioManager _refrence;
    public static VidioManager Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<VidioManager>();
            }
            return _refrence;
        }
    }

    private void Awake()
    {
        _refrence = this;
    }


    public AdsManager adsManager => AdsManager.Instance;
    public Interstitial interstitial => Interstitial.Instance;
    [SerializeField] private Action<bool> a_runEndVideo;
    public void PlayVideo(Action<bool> _a_runEndVideo)
    {
        a_runEndVideo = _a_runEndVideo;
        print("------_--------aDDPlayVidio");

        adsManager.Play(EndVideo, Cancle, DonotExistVidio);
    }
    public bool IsLoadedAds() => adsManager.IsLoadedAds();
    /// <summary>
    /// Feeds a result straight to the stored callback without playing an ad.
    /// </summary>
    public void TestResultEndVideo(bool _bool)
    {
        if (a_runEndVideo != null)
        {
            a_runEndVideo(_bool);
        }
    }
    public void EndVideo()
    {
        if (a_runEndVideo != null)
        {
            a_runEndVideo(true);
        }
    }

    public void Cancle()
    {
        if (a_runEndVideo != null)
        {
            a_runEndVideo(false);
        }
    }

    /// <summary>
    /// Shows the no-ads message if that object exists, then reports failure to the caller.
    /// </summary>
    public void DonotExistVidio()
    {
        if (Core_MassageDonotExistAds.Instance != null)
        {
            Core_MassageDonotExistAds.Instance.Active();
        }

        if (a_runEndVideo != null)
        {
            a_runEndVideo(false);
        }
    }

    public void PlayVideo_Interstitial()
    {
        // Hands the player a handler with an empty body, so a missing interstitial triggers
        // nothing here.
        interstitial.Play(DonotExistVidio_Interstitial);
    }

    public void DonotExistVidio_Interstitial()
    {

    }
}
