/*
 * Connects the daily reward icon and info panel to DailyAwardManager. It feeds the panel the
 * current reward data, forwards the countdown text, and opens the panel with claim buttons when a
 * reward is due. Claim clicks go to DailyAwardManager together with the transforms used for the
 * reward display. The timer is then shown again, and the panel is hidden after one coroutine
 * yield. Tutorial progress, checked at start, decides whether the whole object is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShowerDailyRewardManager : MonoBehaviour
{
    [SerializeField] private GameObject obj;
    

    DailyAwardManager dailyAwardManager
    {
        get
        {
            return  DailyAwardManager.Instance;
        }
    }
    [SerializeField] private InfoShowerDailyReward info;
    [SerializeField] private IconShowerDailyReward icon;

    [SerializeField] private Transform trStartShowReward;
    [SerializeField] private Transform trParentShowReward;

    #region TwoInSameTimeOne
    private int timeCache;
    #endregion


    private void Start()
    {

    }

    private void OnEnable()
    {
        // The singleton may be missing when this enables, so the timer events are attached only if
        // it exists. LoadingBeforeStartGame still calls it with no check.
        if (dailyAwardManager != null)
        {
            dailyAwardManager.a_ReturnTimeCache += ShowerTimeCache;
            dailyAwardManager.a_EndTimer += RunEndTime;
        }

        info.a_ONclickClaim += OnClickClaim;
        info.a_ONclickClaimVideo += OnClickClaimVideo;

        icon.a_OnClick += OnClickIcon;

    }
    private void OnDisable()
    {
        if (dailyAwardManager != null)
        {
            dailyAwardManager.a_ReturnTimeCache -= ShowerTimeCache;
            dailyAwardManager.a_EndTimer -= RunEndTime;

        }

        icon.a_OnClick -= OnClickIcon;

        info.a_ONclickClaim -= OnClickClaim;
        info.a_ONclickClaimVideo -= OnClickClaimVideo;
    }


    public void LoadingBeforeStartGame()
    {



        info.LoadingBeforeStartGame(dailyAwardManager.ReturnData());
        icon.LoadingBeforeStartGame();


        // The tutorial check runs afterwards and may hide obj after the info page has already been
        // opened. When the tutorial is finished, it runs CheckActiveInfo a second time.
        CheckActiveInfo();


        CheckActiveContinuousTutorial();

    }
    public void LoadingBeforeEndGame()
    {
        info.LoadingBeforeEndGame();
        icon.LoadingBeforeEndGame();
    }
    public void RunEndTime(int _countRun)
    {
        // Opens the page only while ReturnMoodGame is GameMenu and _countRun is at least 1. For
        // example, _countRun 0, or any other mood, does nothing.
        if (dailyAwardManager.ReturnMoodGame() == MainManager.MoodGame.GameMenu && _countRun >= 1)
        {
            ActiveAutoInfoPage();
        }
    }

    public void ShowerTimeCache(string _timeCache)
    {
        info.SetInfoTime(_timeCache);
    }

   
    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);
    }

    public void OnClickIcon()
    {
        info.SetActive(true);
        info.OnClickIcon();
    }
    public void CheckActiveInfo()
    {
        info.SetActiveObjTimer(true);
        // Opens the page when no day has been passed yet (indexPassDay 0) or when
        // ReturnDifferenceDay gives exactly 1. A difference of 0 or 2 leaves the panel as it is,
        // with its timer showing.
        if (dailyAwardManager.ReturnData().indexPassDay == 0)
        {
            ActiveAutoInfoPage();
        }
        else
        {
            if (dailyAwardManager.ReturnDifferenceDay() == 1)
            {
                ActiveAutoInfoPage();
            }

        }
    }

    public void ActiveAutoInfoPage()
    {
        info.SetActive(true);
        info.ActiveClaimButton();
        // Hiding the timer here does not touch the buttons. SetActiveObjTimer(true), by contrast,
        // would switch them back to Ok.
        info.SetActiveObjTimer(false);
    }
    public void OnClickClaim()
    {
        dailyAwardManager.OnClickClaim( trStartShowReward,trParentShowReward);
        // Showing the timer again switches the panel back to the Ok button before the delayed
        // hide.
        info.SetActiveObjTimer(true);
        StartCoroutine(DeActivePanelInfoByDelay(0));
    }

    public IEnumerator DeActivePanelInfoByDelay(float _timeDelay)
    {
        yield return new WaitForSeconds(_timeDelay);
        info.SetActive(false);
    }
    public void OnClickClaimVideo()
    {
        dailyAwardManager.OnClickClaimByVideo(trStartShowReward, trParentShowReward);
        info.SetActiveObjTimer(true);
        StartCoroutine(DeActivePanelInfoByDelay(0));
    }

    public void WhenFinishContinuousTutorial()
    {
        SetActive(true);
        CheckActiveInfo();
    }

    public void CheckActiveContinuousTutorial()
    {
        // Tutorial progress above 19 shows this object and checks the info page again. Otherwise
        // the object is hidden only when Core exists and reports checkTutorial; in every other
        // case it is left as it is.
        if (TutorialManager_Test.Instance.indexTutorial > 19)
            WhenFinishContinuousTutorial();
        else
        {
            if(Core.Instance!=null)
                if (Core.Instance.checkTutorial==true)
                    SetActive(false);
        }

    }
}
