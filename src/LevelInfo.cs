/*
 * Coordinates a level's win, goal and condition components and turns their signals into the pause,
 * continue and end-game actions the caller supplies. SetInformations passes level data to each
 * component, along with callbacks into this class: EndWin, GetAllGoals and RunCondition. If the
 * win arrives before all goals are met, or the condition triggers, the game pauses and the UI
 * offers a paid second chance priced through GameInfo. The chosen button then resumes or ends the
 * game. Coins paid during the level are boosted, counted and also fed to the goal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelInfo : MonoBehaviour
{
    #region singleton
    private static LevelInfo _refrence;
    public static LevelInfo Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<LevelInfo>();
            }
            return _refrence;
        }
    }
    #endregion

    #region internal object refrence

    [SerializeField] private LevelInfo_Win win;
    [SerializeField] private LevelInfo_Goal goal;
    [SerializeField] private LevelInfo_Condition condition;

    #endregion

    [SerializeField] private float _timeShowLowForWin;

    #region events for broadcast the state of the game

    /// <summary>
    /// SetEvents and SetInformations assign these with =, so each holds only the last handler they
    /// were given.
    /// </summary>
    public event Action a_EndGame;
    public event Action a_CountinueGame;
    public event Action a_PauseGame;
    public event Action a_GetAllGoal;
    public event Action<Dataset_Level.ConditionType> a_EndGameWhenRunCondition;
    public event Action<Dataset_Level.WinType> a_endWin;
    #endregion

    #region internal control varibale
    private Dataset_Level.Goal goalLevel;
    private Dataset_Level.ConditionType conditionLevel;
    private Dataset_Level.Win winLevel;
    private Unit unitRunCondition;
    /// <summary>
    /// Fraction added on top of every payment; zero means no bonus. LoadingBeforeLoadGame resets
    /// it.
    /// </summary>
    private float ratioGiveMoreCoin;
    private int mainValueWin;
    private bool giveChanceAgain;
    private float timeDelayForCheckEndGame;
    /// <summary>
    /// Total coins earned in this level, after bonuses.
    /// </summary>
    public int valueCoinGetInLevel;
    private Dataset_Level.WinType _winTypeLevel;
    #endregion

    #region method and utility function for singleton
    private void Awake()
    {
        _refrence = this;
    }
    #endregion

    public void LoadingBeforeLoadGame()
    {
        ratioGiveMoreCoin = 0;
        mainValueWin = 0;

        valueCoinGetInLevel = 0;
    }
    public void LoadingBeforeLoadCity()
    {

    }
    public void LoadingBeforeStartGame1()
    {

    }
    /// <summary>
    /// Subscribes UseExtra to the win component, and LoadingBeforeEndGame removes it. Each start
    /// must be paired with one end, or the handler runs more than once per signal.
    /// </summary>
    public void LoadingBeforeStartGame(Action _a_EndGame, Action _a_CountinueGame, Action _a_PauseGame, float _timeDelayCheckEndGame)
    {
        timeDelayForCheckEndGame = _timeDelayCheckEndGame;
        win.LoadingBeforeStartGame();
        win.a_useExtra_powerUp += UseExtra;
        goal.LoadingBeforeStartGame();
        condition.LoadingBeforeStartGame();

        SetEvents(_a_EndGame, _a_CountinueGame, _a_PauseGame);
    }
    public void LoadingBeforeEndGame()
    {
        win.a_useExtra_powerUp -= UseExtra;
        win.LoadingBeforeEndGame();
        goal.LoadingBeforeEndGame();
        condition.LoadingBeforeEndGame();

    }
    public void SetEvents(Action _a_endGame, Action _a_CountinueGame, Action _a_PauseGame)
    {
        a_EndGame = _a_endGame;
        a_CountinueGame = _a_CountinueGame;
        a_PauseGame = _a_PauseGame;
    }
    public void SetInformations(Dataset_Level _dataLevel, Action<Dataset_Level.WinType> _a_endWin)
    {
        a_endWin = _a_endWin;

        goalLevel = _dataLevel.goal;
        winLevel = _dataLevel.win;
        conditionLevel = _dataLevel.m_conditionType;

        Ui.Instance.SetInformationLevel(_dataLevel);

        // Each component gets a method of this class as its callback. This is how the win, goal
        // and condition reach EndWin, GetAllGoals and RunCondition.
        SetInformationWin(_dataLevel.win, EndWin);
        goal.SetInformation(_dataLevel.goal, GetAllGoals);
        condition.SetInformation(_dataLevel.m_conditionType, RunCondition);
    }

    #region method for do the role off win
    private void SetInformationWin(Dataset_Level.Win _win, Action<Dataset_Level.WinType> a_endWin)
    {
        mainValueWin = _win.Value;
        win.SetInformation(_win, a_endWin);
    }
    public void EndWin(Dataset_Level.WinType _winType)
    {
        // The win type is kept so the exit button of the chance dialog can still report it later.
        _winTypeLevel = _winType;
        // Missing goals hold back the win: the coroutine checks again and may offer the chance
        // dialog instead of raising a_endWin now.
        if (ReciveAllGoal() == false)
        {
            StartCoroutine(CheckAndGiveChanceAgainWhenEndGame());
            return;
        }
        if (a_endWin != null) a_endWin(_winType);
    }
    public IEnumerator CheckAndGiveChanceAgainWhenEndGame()
    {
        // A zero-second wait still yields, so the recheck happens in a later frame, after goal
        // updates made in the same frame as the win.
        yield return new WaitForSeconds(0);
        if (ReciveAllGoal() == false)
        {
            // Time is frozen here, and either button of the dialog unfreezes it.
            Core.Instance.FrizeTime();
            giveChanceAgain = true;
            if (a_PauseGame != null) a_PauseGame();
            // ReturnAddWinCoins advances GameInfo's stored index, so each offer takes the next
            // price entry.
            Ui.Instance.SetInformationForChanceAgainEndWin(winLevel.WinType, GameInfo.Instance.ReturnAddWinCoins(), OnClickExitInChanceAgainWhenEndWinButDoNotCompleteGoal, OnClickContinueGameInChanceAgainWhenEndWinButDoNotCompleteGoal);
        }
    }

    public void LowUnitPass()
    {
        Ui.Instance.LowUnitPass(0);
        StartCoroutine(win.LowUnitPass(1));
    }
    public bool IsWinUnitPass()
    {
        return win.IsWinUnitPass();
    }
    public int ReturnValueWin()
    {
        return win.ReturnValueWin();
    }
    #endregion

    #region method for do the role of goal

    public void GetGoal(Unit _unit, Dataset_Level.GoalType _goalType, int _valueGoal = 1)
    {
        // Achievements and daily tasks are recorded for unit-pass and consent goals even when they
        // are not this level's goal type. Only a matching type updates the count, the UI and the
        // floating reward.
        if (_goalType == Dataset_Level.GoalType.UnitPass)
        {
            GameManager.Instance.AddAchivment(AchivmentsData.TypeAchivment.crossVehicle, _valueGoal);
        }
        else if (_goalType == Dataset_Level.GoalType.ConsentUnit)
        {
            GameManager.Instance.AddAchivment(AchivmentsData.TypeAchivment.GetHappyUnit, _valueGoal);
            GameManager.Instance.AddDailyTask(DataDailyTasks.TypedailyTask.GetNumberHappies, _valueGoal);
        }

        if (goal.CheckGoal(_goalType, _valueGoal))
        {
            Ui.Instance.AddGoal(_valueGoal);
            // For a null unit this does nothing, so a goal without a unit updates the count but
            // shows no floating reward.
            ShowVitualAddGoal(_unit, _goalType, _valueGoal);
        }
    }
    public bool ReciveAllGoal()
    {
        return goal.ReciveAllGoals();
    }
    public int ReturnNowValueGoal()
    {
        return goal.ReturnNowValueGoal();
    }
    public void GetAllGoals()
    {
        if (a_GetAllGoal != null) a_GetAllGoal();
    }

    #endregion

    #region method for do the role off Condition

    private ShowInformation showInformation;
    public void CheckCondition(ShowInformation _showInformation, Dataset_Level.ConditionType _condition, Unit _unit, Point _point = null, bool _callByPoliceCar = false)
    {
        // Cleared on every call so a display from an earlier check is not reused. The DoNotWrong
        // retry path calls into it and needs a non-null value.
        showInformation = null;
        if (_showInformation != null)
        {
            showInformation = _showInformation;
        }
        condition.CheckCondition(_condition, _unit, _point, _callByPoliceCar);
    }
    public void RunCondition(Dataset_Level.ConditionType _conditionType, Unit _unit, Point _point, bool _callPoliceCar = false)
    {
        unitRunCondition = _unit;

        // Each trigger advances GameInfo's condition price index. The retry lambda captures this
        // trigger's point and police-car flag.
        Ui.Instance.
        SetInformationForChanceAgainRunCondition(_conditionType,GameInfo.Instance.ReturnConditionCoins(),
        OnClickExitInChanceAgainWhenRunCondition,
        ()=>OnClickCoinInChanceAgainWhenRunCondition(_point,_callPoliceCar));

        if (a_PauseGame != null) a_PauseGame();
    }
    public void OnClickExitInChanceAgainWhenEndWinButDoNotCompleteGoal()
    {
        Core.Instance.UnFrizeTime();
        if (a_endWin != null) a_endWin(_winTypeLevel);
    }
    public void OnClickContinueGameInChanceAgainWhenEndWinButDoNotCompleteGoal()
    {
        Core.Instance.UnFrizeTime();
        // Continuing after an unfinished win only resumes play and rechecks the active units.
        // a_endWin is not raised, so the level runs until the next win signal.
        if (a_CountinueGame != null) a_CountinueGame();
        UnitManager.Instance.CheckActiveUnit();
    }
    public void OnClickExitInChanceAgainWhenRunCondition()
    {
        if (a_EndGame != null) a_EndGame();
        unitRunCondition = null;
    }
    public void OnClickCoinInChanceAgainWhenRunCondition(Point _point, bool _callPoliceCar)
    {
        if (a_CountinueGame != null) a_CountinueGame();
        // The branch follows the level's condition from SetInformations, not the type passed to
        // RunCondition. The two match because LevelInfo_Condition fires only for the level's
        // condition.
        if (conditionLevel == Dataset_Level.ConditionType.EndPatienceUnit)
        {
            UnitManager.Instance.FullPatienceAllActiveUnits();
        }
        else if (conditionLevel == Dataset_Level.ConditionType.AngryUnit)
        {
            UnitManager.Instance.FullPatienceAllActiveUnits();
        }
        else if (conditionLevel == Dataset_Level.ConditionType.DoNotWrong)
        {
            // The point's state is checked again here. A red situation takes precedence over
            // corruption, and only a point with neither is confirmed and reported as having no
            // problem.
            if (_point.ReturnRedSituation())
            {
                showInformation.OnClickRedSituation();
            }
            else if (_point.ReturnIsCorrupted())
            {
                showInformation.OnClickTrobled();
            }
            else
            {
                showInformation.OnClickConfirmation();
                _point.ReportNoProblem(false);
            }
        }
        else if (conditionLevel == Dataset_Level.ConditionType.FindSpecialUnit)
        {
            Ui.Instance.DeActivePageInfoUnitsInHud();
            UnitManager.Instance.AddListSpecialUnitInAgainPowerUp(_point.ReturnUnit());
        }
        unitRunCondition = null;
        UnitManager.Instance.CheckActiveUnit();
    }
    #endregion

    #region method for do the role of pay coin
    public void PayCoin(Unit _unit, int _value)
    {
        // Example: 10 coins at a ratio of 0.25 gives 10 + floor(2.5) = 12. The boosted amount is
        // what the daily task, the coin manager and the coin goal all receive.
        _value += Mathf.FloorToInt(_value * ratioGiveMoreCoin);
        valueCoinGetInLevel += _value;

        GameManager.Instance.AddDailyTask(DataDailyTasks.TypedailyTask.GetNumberCoins, _value);
        CoinManager.instance.AddObtainedCoin(Vector3.zero, _value);

        GetGoal(_unit, Dataset_Level.GoalType.Coin, _value);
    }
    #endregion

    #region metho for powerUps
    public void GiveMoreCoin_Booster(float _value)
    {
        // Replaces the current ratio rather than adding to it, and it lasts until
        // LoadingBeforeLoadGame resets it.
        ratioGiveMoreCoin = _value;
    }
    #endregion
    public void ShowVitualAddGoal(Unit _unit, Dataset_Level.GoalType _goalType, int _valueGoal)
    {
        if (_unit == null) return;
        else
            GameManager.Instance.ActiveVitualGetGoal(_unit.ReturnPosForVitualReward(), _goalType, _valueGoal);
    }

    public void ExtraWin_PowerUp(Dataset_Level.WinType _typeWin, int _value)
    {
        win.AddWin_PowerUp(_typeWin, _value);
        Ui.Instance.AddWin_powerUp(_typeWin, _value);

        // Active units are rechecked once the extra win value has been applied.
        UnitManager.Instance.CheckActiveUnit();
    }
    /// <summary>
    /// Called through the win component's a_useExtra_powerUp while subscribed between start and
    /// end.
    /// </summary>
    public void UseExtra()
    {
        UnitManager.Instance.SetUseExtraUnit(true);
    }
    public LevelInfo_Win ReturnWin()
    {
        return win;
    }
    public int ReturnValueCoinGetInLevel()
    {
        return valueCoinGetInLevel;
    }
}
/// <summary>
/// Handle with condition in level and can broadcast when run or end game
/// </summary>
public class LevelInfo_Condition : MonoBehaviour
{
    private Dataset_Level.ConditionType conditionLevel;
    public event Action<Dataset_Level.ConditionType, Unit, Point, bool> a_RunCondition;

    public void LoadingBeforeStartGame()
    {

    }
    public void LoadingBeforeEndGame()
    {

    }
    public void SetInformation(Dataset_Level.ConditionType _conditionType, Action<Dataset_Level.ConditionType, Unit, Point, bool> _a_runCondition)

    {
        conditionLevel = _conditionType;
        a_RunCondition = _a_runCondition;
    }
    /// <summary>
    /// when the given condition is the condition of the level, runs the function set for when the condition happens
    /// </summary>
    public void CheckCondition(Dataset_Level.ConditionType _conditionType, Unit _unit, Point _point, bool _callByPoliceCar)
    {
        // With no handler set, a matching condition does nothing.
        if (conditionLevel == _conditionType && a_RunCondition != null)
        {
            a_RunCondition(conditionLevel, _unit, _point, _callByPoliceCar);
        }
    }
}
/// <summary>
/// Handle with goal in level and can broadcast when get all goals or get goal
/// </summary>
public class LevelInfo_Goal : MonoBehaviour
{
    private Dataset_Level.GoalType goalLevel;
    private int mainValueGoal;
    private int nowValueGoal;
    public event Action a_getAllValueGoal;
    public void LoadingBeforeStartGame()
    {
        // Only the current count is reset at start; the target and goal type come from
        // SetInformation.
        nowValueGoal = 0;
    }
    public void LoadingBeforeEndGame()
    {

    }
    public void SetInformation(Dataset_Level.Goal _goalData, Action _a_GetAllValueGoal)
    {
        goalLevel = _goalData.goalType;
        a_getAllValueGoal = _a_GetAllValueGoal;
        mainValueGoal = _goalData.Value;
    }
    public bool CheckGoal(Dataset_Level.GoalType _goal, int _value)
    {
        if (goalLevel == _goal)
        {
            AddNowValue(_value);
            return true;
        }
        return false;
    }
    public void AddNowValue(int _value)
    {
        nowValueGoal += _value;

        // The event fires on every addition once the target is reached, not only on the first
        // crossing. With a target of 5, going from 4 to 5 fires it, and a later step to 6 fires it
        // again.
        if (nowValueGoal >= mainValueGoal)
        {
            if (a_getAllValueGoal != null) a_getAllValueGoal();
        }
    }
    public bool ReciveAllGoals()
    {
        // A target of zero or less counts as met before any goal is gathered.
        if (nowValueGoal >= mainValueGoal)
        {
            return true;
        }
        return false;
    }
    public int ReturnNowValueGoal()
    {
        return nowValueGoal;
    }
}
