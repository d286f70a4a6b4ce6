/*
 * Wraps the Ok, claim and claim-by-video buttons of the daily reward panel. Each Clickable_Ui
 * click is turned into its own event, and visibility is switched from outside. Handlers are
 * attached in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using System;

public class InfoShowerDailyReward_Buttons : MonoBehaviour
{
    [SerializeField] private GameObject objOk;
    [SerializeField] private GameObject objClaim;
    [SerializeField] private GameObject objClaimVedio;
    
    [SerializeField] private Clickable_Ui clickable_Ui_Ok = default;
    [SerializeField] private Clickable_Ui clickable_Ui_Claim = default;
    [SerializeField] private Clickable_Ui clickable_Ui_ClaimVedio = default;

    public event Action a_onClickOk;
    public event Action a_onClickClaim;
    public event Action a_onClickClaimWithVideo;

    private void OnEnable()
    {
        clickable_Ui_Ok.a_onClick += OnClickOk;
        clickable_Ui_Claim.a_onClick += OnClickClaim;
        clickable_Ui_ClaimVedio.a_onClick += OnClickClaimVedioButton;
        
    }

  

    private void OnDisable()
    {
        clickable_Ui_Ok.a_onClick -= OnClickOk;
        clickable_Ui_Claim.a_onClick -= OnClickClaim;
        clickable_Ui_ClaimVedio.a_onClick -= OnClickClaimVedioButton;
    }

    /// <summary>
    /// Both button groups start hidden; the owning panel shows one of them later.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        SetActiveButton_Ok(false);
        SetActiveClaimButton(false);
    }
    public void LoadingBeforeEndGame()
    {
    }
    public void SetInfo()
    {
    }
    public void SetActiveButton_Ok(bool _bool)
    {
        objOk.SetActive(_bool);
    }
    public void OnClickOk()
    {
        if (a_onClickOk != null)
        {
            a_onClickOk();
        }
    }
    /// <summary>
    /// One flag drives both claim objects, so the plain claim and the video claim are always shown
    /// or hidden together.
    /// </summary>
    public void SetActiveClaimButton(bool _bool)
    {
        objClaim.SetActive(_bool);
        objClaimVedio.SetActive(_bool);
    }
    public void OnClickClaim()
    {
        if (a_onClickClaim != null)
        {
            a_onClickClaim();
        }
    }

    public void ClickClaimByVideo()
    {
        VidioManager.Instance.PlayVideo((result) =>
        {
            if (result== false)
                OnClickClaim();
        });
    }

    /// <summary>
    /// Only raises the event; no video is requested on this path.
    /// </summary>
    public void OnClickClaimVedioButton()
    {
        if (a_onClickClaimWithVideo != null)
        {
            a_onClickClaimWithVideo();
        }
    }
}
