/*
 * Shows the level goal in the HUD. SetInformation stores the target, turns on the icon for the
 * goal type and registers the click info. AddNowValue raises the running count, updates the "now /
 * target" text and animates the progress bar from the old fraction to the new one.
 * LoadingBeforeStartGame zeroes the count and hides the icons, so it must run before
 * SetInformation for each level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hud_ShowGoal : MonoBehaviour
{
    [SerializeField] private ProgressBarController progressBar;
    [SerializeField] private int timeReciveProgressBar;
    [SerializeField] private GameObject objCoin;
    [SerializeField] private GameObject objTrubledUnit;
    [SerializeField] private GameObject objHappyUnit;
    [SerializeField] private GameObject objUnitPas;
    [SerializeField] private Text txt_value;

    [Header("ShowerInfo")]
    public ShowerInfoByClick showerInfo;

    private int mainValueGoal;
    private int nowValueGoal;

    public event System.Action a_getAllValueGoal;
    public void LoadingBeforeStartGame()
    {
        progressBar.LoadingBeforeStartGame();

        nowValueGoal = 0;
        // Both fractions come out as 0 here whatever target is still stored, because the count was
        // just reset to 0.
        SetInformationProgressBar(nowValueGoal, nowValueGoal);
        DeActiveAllObjects();


        progressBar.SetActive(true);

        showerInfo.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        showerInfo.LoadingBeforeEndGame();
    }
    public void SetInformation(Dataset_Level.Goal _goalData)
    {
        // The count is not reset here, so the text shows whatever nowValueGoal currently holds
        // against the new target.
        mainValueGoal = _goalData.Value;

        ShowNowValueGoalAndMainGoal(nowValueGoal, mainValueGoal);

        if (_goalData.goalType == Dataset_Level.GoalType.Coin)
        {
            SetInformationCoin();
            showerInfo.SetInfo(DataShowerInfoByClick.Type.Goal_Coin, mainValueGoal);
        }
        else if (_goalData.goalType == Dataset_Level.GoalType.ConsentUnit)
        {
            SetInformationConsentUnit();
            showerInfo.SetInfo(DataShowerInfoByClick.Type.Goal_ConsentUnit, mainValueGoal);
        }
        else if (_goalData.goalType == Dataset_Level.GoalType.RecordTrubledUnits)
        {
            SetInformationRecordTrubledUnit();
            showerInfo.SetInfo(DataShowerInfoByClick.Type.Goal_RecordTrubledUnits, mainValueGoal);
        }
        else if (_goalData.goalType == Dataset_Level.GoalType.UnitPass)
        {
            SetInformationUnitPass();
            showerInfo.SetInfo(DataShowerInfoByClick.Type.Goal_UnitPass, mainValueGoal);
        }
    }

    public void SetInformationCoin()
    {
        objCoin.SetActive(true);
    }
    public void SetInformationConsentUnit()
    {
        objHappyUnit.SetActive(true);
    }
    public void SetInformationRecordTrubledUnit()
    {
        objTrubledUnit.SetActive(true);
    }
    public void SetInformationUnitPass()
    {
        objUnitPas.SetActive(true);
    }
    public void DeActiveAllObjects()
    {
        objCoin.SetActive(false);
        objTrubledUnit.SetActive(false);
        objHappyUnit.SetActive(false);
        objUnitPas.SetActive(false);
    }
    public void ShowNowValueGoalAndMainGoal(int _nowValue, int _mainValue)
    {
        txt_value.text = _nowValue.ToString() + " / " + _mainValue.ToString();
    }
    /// <summary>
    /// For example, with a target of 10 and a count of 3, adding 2 animates the bar from 0.3 to 0.5
    /// and shows "5 / 10". A negative _value moves the bar back.
    /// </summary>
    public void AddNowValue(int _value)
    {
        float _firstValue = nowValueGoal;
        nowValueGoal += _value;
        SetInformationProgressBar(_firstValue, nowValueGoal);
        ShowNowValueGoalAndMainGoal(nowValueGoal, mainValueGoal);
    }

    public void SetInformationProgressBar(float _firstValue, float _secondValue)
    {
        float _firstRepresentValue = 0;
        float _secondRepresentValue = 0;
        // A zero target leaves both fractions at 0 instead of dividing by zero. Counts beyond the
        // target give fractions above 1, which are passed on without clamping.
        if (mainValueGoal != 0)
        {
            _firstRepresentValue = _firstValue / mainValueGoal;
            _secondRepresentValue = _secondValue / mainValueGoal;
        }
        progressBar.SetFirstScaleAndTargetScale(_firstRepresentValue, _secondRepresentValue);
        progressBar.Information(timeReciveProgressBar, 1.2f, false, null, null);
    }
}
