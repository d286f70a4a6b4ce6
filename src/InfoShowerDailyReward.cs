/*
 * Runs the daily reward panel. It builds each day cell from DataDailyReward, marks the days
 * already passed, and switches between the Ok button and the claim buttons. Claim clicks from the
 * buttons component play a sound and are re-raised as a_ONclickClaim or a_ONclickClaimVideo for
 * the owning manager. After that, the passed-day marks are redrawn from indexPassDay. The Ok
 * button and the exit clickable both just hide the panel.
 */
using System;
using UnityEngine;
using LantaLin;
using static LantaLin.SpecialData;
using static LantaLin.SpecialData.Sound;
using Dalsaza.Client.Sound;
using UnityEngine.UI;

public class InfoShowerDailyReward : MonoBehaviour
{
    [SerializeField] private GameObject obj;

    [SerializeField] private GameObject objTimer;
    [SerializeField] private Text txt_timer;

    [SerializeField] private Clickable_Ui clickable_Ui_Exit = default;

    [SerializeField] private InfoShowerDailyReward_Buttons buttons;
    public event Action a_ONclickClaim;
    public event Action a_ONclickClaimVideo;

    [SerializeField] private ShowerDailyManager_Info_Day[] days;


    /// <summary>
    /// Set only by SetInfo. The claim handlers and the claim-button activation read indexPassDay
    /// from it, so SetInfo must run before any of them.
    /// </summary>
    private DataDailyReward dataDailyReward;

    public LantaLin.SpecialData.Sound.Sfx sfx = default;

    private void OnEnable()
    {
        buttons.a_onClickClaim += OnClickClaim;
        buttons.a_onClickClaimWithVideo += OnClickClaimVideo;
        buttons.a_onClickOk += OnClickButtonOk;
        clickable_Ui_Exit.a_onClick += OnClickButtonOk;
    }

   
    private void OnDisable()
    {
        buttons.a_onClickClaim -= OnClickClaim;
        buttons.a_onClickOk -= OnClickButtonOk;
        buttons.a_onClickClaimWithVideo -= OnClickClaimVideo;
        clickable_Ui_Exit.a_onClick -= OnClickButtonOk;

    }

    public void LoadingBeforeStartGame(DataDailyReward _dataDailyReward)
    {
        buttons.LoadingBeforeStartGame();

        for (int i = days.Length - 1; i >= 0; i--)
        {
            days[i].LoadingBeforeStartGame();
        }

        SetInfo(_dataDailyReward);

        // The panel is filled but starts hidden; ShowerDailyRewardManager decides when to show it.
        SetActive(false);
    }
    public void LoadingBeforeEndGame()
    {
        buttons.LoadingBeforeEndGame();
        for (int i = days.Length - 1; i >= 0; i--)
        {
            days[i].LoadingBeforeEndGame();
        }
    }
    public void SetInfo(DataDailyReward _dataDailyReward)
    {
        dataDailyReward = _dataDailyReward;

        SetInfoDays(dataDailyReward);
        ActiveGetInDays(_dataDailyReward.indexPassDay);
    }
    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);
    }

    public void SetInfoTime(string _timeCache)
    {
        SetTimeCache(_timeCache);
    }

    public void SetTimeCache(string _timeCache)
    {
        SetValueTxtTimer(_timeCache);
    }

    public void SetActiveObjTimer(bool _bool)
    {
        objTimer.SetActive(_bool);
        // Showing the timer also switches the buttons to Ok only. Hiding it leaves the buttons as
        // they are.
        if (_bool)
        {
            ActiveOkButton();
        }
    }
    public void SetValueTxtTimer(string _s_Time)
    {
        // An empty string leaves the previous timer text in place.
        if (_s_Time != string.Empty)
            txt_timer.text = _s_Time;
    }

    public void OnClickIcon()
    {
        ActiveOkButton();
    }
    public void ActiveOkButton()
    {
        SetActiveOkButton(true);
        SetActiveClaimButton(false);
    }
    public void ActiveClaimButton()
    {
        SetActiveOkButton(false);
        SetActiveClaimButton(true);
    }
    public void OnClickClaim()
    {
        SoundController.Instance.Play((int)sfx);

        if (a_ONclickClaim != null)
        {
            a_ONclickClaim();
        }

        // Redraws the passed-day marks after the listeners have run. This also stops every reward
        // animation, because ActiveGetInDays clears them all first.
        ActiveGetInDays(dataDailyReward.indexPassDay);
    }

    public void SetActiveClaimButton(bool _bool)
    {
        buttons.SetActiveClaimButton(_bool);
        if (_bool)
        {
            // Showing the claim buttons starts the animation on the cell at indexPassDay, which
            // must be a valid index into days. Example: indexPassDay 2 with ActiveGetInDays(2)
            // marks cells 0 and 1 and animates cell 2.
            WhenGetRewardDay(dataDailyReward.indexPassDay);
        }
    }
    public void OnClickClaimVideo()
    {
        SoundController.Instance.Play((int)sfx);

        if (a_ONclickClaimVideo != null)
        {
            a_ONclickClaimVideo();
        }


        ActiveGetInDays(dataDailyReward.indexPassDay);
    }

    public void SetActiveClaimVideoButton(bool _bool)
    {
        buttons.SetActiveClaimButton(_bool);
        if (_bool)
        {
            WhenGetRewardDay(dataDailyReward.indexPassDay);
        }
    }
    public void OnClickButtonOk()
    {
        SetActive(false);
    }
    public void SetActiveOkButton(bool _bool)
    {
        buttons.SetActiveButton_Ok(_bool);
    }


    /// <summary>
    /// Pairs each day cell with the reward at the same index, so rewards needs at least as many
    /// entries as days.
    /// </summary>
    public void SetInfoDays(DataDailyReward _dataDailyReward)
    {
        for (int i = days.Length - 1; i >= 0; i--)
        {
            days[i].SetInfo(_dataDailyReward.rewards[i]);
        }
    }

    public void DeActiveAllGetDays()
    {
        for (int i = days.Length - 1; i >= 0; i--)
        {
            days[i].SetActiveObjGet(false);
            days[i].AnimationReward(false);
        }
    }
    /// <summary>
    /// Clears all marks and animations, then marks the first _index cells. An _index of 0 leaves
    /// every cell unmarked, and _index must not exceed days.Length.
    /// </summary>
    public void ActiveGetInDays(int _index)
    {
        DeActiveAllGetDays();

        for (int i = 0; i < _index; i++)
        {
            days[i].SetActiveObjGet(true);
        }
    }

    public void WhenGetRewardDay(int _index)
    {
        days[_index].AnimationReward(true);
    }
}
