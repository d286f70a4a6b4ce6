/*
 * Central UI hub that wires the start, HUD, pause, end and chance-again panels and the booster
 * manager to GameManager, PoliceManager and LevelInfo. Other systems call its many thin
 * pass-through methods to drive the HUD. Panel events arrive through handlers subscribed in
 * OnEnable, and each one leads to a game call plus changes to which panels are visible. Game setup
 * calls LoadingBeforeStartGame on every panel before showing the start panel, and end setup calls
 * LoadingBeforeEndGame on each. CheckCondition scores a player's report on a unit against the
 * point's real state.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class Ui : MonoBehaviour
{
    static Ui _refrence;

    /// <summary>
    /// Awake stores this instance. If the property is read before Awake runs, it searches the scene
    /// and returns null when no Ui exists.
    /// </summary>
    public static Ui Instance
    {
        get
        {
            if (_refrence == null)
                _refrence = FindObjectOfType<Ui>();
            return _refrence;
        }
    }

    [SerializeField] StartPanel startPanel;
    [SerializeField] HudPanel hud;
    [SerializeField] EndPanel endPanel;
    [SerializeField] PausePanel pausePanel;
    [SerializeField] PanelChanceAgain panelChanceAgain;
    [SerializeField] BoosterManager boosterManager;

    /// <summary>
    /// These pass on the end panel video click, the closing of the HUD computer page and booster
    /// use to listeners outside the UI.
    /// </summary>
    public event Action a_OnClickVideo;
    public event Action a_ClosedPageShowInformationComputer;
    public event Action<DataDailyTasks.TypedailyTask, int> a_useBooster;


    /// <summary>
    /// Set by LoadingBeforeStartGame each game, which replaces the serialized value.
    /// </summary>
    [SerializeField] float timeActiveEndPanel;

    private void Awake()
    {
        _refrence = this;
    }

    /// <summary>
    /// Every handler added here is removed in OnDisable. A new subscription needs both lines, or a
    /// disabled Ui would still be called by panel events.
    /// </summary>
    void OnEnable()
    {
        startPanel.a_onClickStart += StartGame;
        hud.a_OnclickButtons_Informations += OnClickButtonsInInformations;
        hud.a_onClickButtonConfirmation += OnClickButtonConfirmationInInformations;
        hud.a_onClickButtonRedSituation += OnClickButtonRedSituationInInformations;
        hud.a_CheckCondition += CheckCondition;
        hud.a_OnClickButtonTroubled += OnClickButtonTruobleInInformations;
        hud.a_OnClickButtonPause += OnClickButtonPause;
        hud.a_OnClickInformationComputer += OnClickInformationComputer;
        hud.a_ClosedPageShowInformationComputer += ClosedPageShowInformationComputer;

        pausePanel.a_onClickButtonBackToMenu += BackToMenu;
        pausePanel.a_onClickButtonContinue += ContinueGame;

        // The end panel's continue button and the pause panel's back button both lead to
        // BackToMenu.
        endPanel.a_OnClickButtonRetry += ReStart;
        endPanel.a_OnClickButtonContinue += BackToMenu;
        endPanel.a_OnClickVedio += OnClickVedio;
        endPanel.a_OnClickUpgradeButton += OnClickUpgradeButton;

        // Booster use reaches outside listeners only through this hook into UseBooster.
        boosterManager.a_UseBooster += UseBooster;
    }

    private void OnDisable()
    {
        startPanel.a_onClickStart -= StartGame;
        hud.a_OnclickButtons_Informations -= OnClickButtonsInInformations;
        hud.a_onClickButtonConfirmation -= OnClickButtonConfirmationInInformations;
        hud.a_onClickButtonRedSituation -= OnClickButtonRedSituationInInformations;
        hud.a_CheckCondition -= CheckCondition;
        hud.a_OnClickButtonTroubled -= OnClickButtonTruobleInInformations;
        hud.a_OnClickButtonPause -= OnClickButtonPause;
        hud.a_OnClickInformationComputer -= OnClickInformationComputer;
        hud.a_ClosedPageShowInformationComputer -= ClosedPageShowInformationComputer;

        pausePanel.a_onClickButtonBackToMenu -= BackToMenu;
        pausePanel.a_onClickButtonContinue -= ContinueGame;

        endPanel.a_OnClickButtonRetry -= ReStart;
        endPanel.a_OnClickButtonContinue -= BackToMenu;
        endPanel.a_OnClickVedio -= OnClickVedio;
        endPanel.a_OnClickUpgradeButton -= OnClickUpgradeButton;

        boosterManager.a_UseBooster -= UseBooster;
    }


    public void LoadingBeforeLoadGame()
    {

    }

    public void LoadingBeforeLoadCity()
    {

    }

    public void LoadingBeforeStartGame1()
    {

    }

    /// <summary>
    /// The end panel time is stored before the panels reset, and the start panel is shown only
    /// after every panel has run its setup.
    /// </summary>
    public void LoadingBeforeStartGame(float _timeActiveEndGame)
    {
        timeActiveEndPanel = _timeActiveEndGame;

        startPanel.LoadingBeforeStartGame();
        hud.LoadingBeforeStartGame();
        pausePanel.LoadingBeforeStartGame();
        endPanel.LoadingBeforeStartGame();
        panelChanceAgain.LoadingBeforeStartGame();
        boosterManager.LoadingBeforeStartGame();

        startPanel.SetActive(true);
    }

    public void LoadingBeforeEndGame()
    {
        hud.LoadingBeforeEndGame();
        startPanel.LoadingBeforeEndGame();
        endPanel.LoadingBeforeEndGame();
        pausePanel.LoadingBeforeEndGame();
        panelChanceAgain.LoadingBeforeEndGame();
        boosterManager.LoadingBeforeEndGame();

    }

    #region Loadings


    /// <summary>
    /// Both receivers get the level at the section's IndexLevel, so that index must be within the
    /// range of levels.
    /// </summary>
    public void LoadingAfterSelectedLevel(MetaLevels.SectionLevels _sectionLevel, PowerUpsAndBoosters.DataActiveBooster[] _dataActiveBoosters)
    {
        boosterManager.LoadingAfterSelectedLevel(_sectionLevel.levels[_sectionLevel.IndexLevel], _dataActiveBoosters);
        endPanel.LoadingBeforeAddLevel(_sectionLevel.levels[_sectionLevel.IndexLevel]);
    }

    public void LoadingAfterLoadLevel(int _indexSection, int _indexLevel)
    {
        pausePanel.SetTextNumberLevel(_indexSection, _indexLevel);
    }


    #endregion

    #region Setting Func Loadings

    #region Hud

    /// <summary>
    /// Starts a timed loading indicator on the HUD at _pos for the point and hands _a_endLoading to
    /// the HUD unchanged.
    /// </summary>
    public void ActiveLoading_hud(Point _point, float _timeLoading, Vector3 _pos, Action _a_endLoading)
    {
        hud.ActiveLoading(_point, _timeLoading, _pos, _a_endLoading);
    }

    public void ChangeTimeAllActiveLoadingInHud(float _value)
    {
        hud.ChangeTimeAllActiveLoading(_value);
    }

    public void SetActiveInformationDriverPage_hud(Point _point, bool _active)
    {
        hud.SetActiveInformationDriver(_point, _active);
    }

    public void SetActiveInformationPersonBackSeatPage_hud(Point _point, bool _active)
    {
        hud.SetActiveInformationPersonBackSeat(_point, _active);
    }

    public void SetActiveInformationCarPage_hud(Point _point, bool _active)
    {
        hud.SetActiveInformationCar(_point, _active);
    }

    public void IsProblemInVehicle(Unit _vehicle)
    {
        hud.IsProblemInVehicle(_vehicle);
    }

    /// <summary>
    /// Pausing goes through GameManager first and then swaps the HUD for the pause panel;
    /// ContinueGame undoes both.
    /// </summary>
    public void OnClickButtonPause()
    {
        GameManager.Instance.PauseGame();

        pausePanel.SetActive(true);
        hud.SetActive(false);
    }

    public void SetActiveExitButtonWhenArriveGoal(bool _bool, Action _a_OnClickButton)
    {
        hud.SetActiveExitButtonWhenReciveGoal(_bool, _a_OnClickButton);
    }

    public void CorrectDiagnosisRedSituation()
    {
        hud.CorrectDiagnosisRedSituation();
    }

    public void DeActivePageInfoUnitsInHud()
    {
        hud.DeActiveAllPageInfoUnit();
    }
    #endregion


    /// <summary>
    /// Scores a report against the point's true state. The red situation is checked first, so a
    /// point that is both red and corrupted is treated as red. Every LevelInfo call here passes
    /// false as its last argument.
    /// </summary>
    public void CheckCondition(ShowInformation _showInformation, Unit _unit, Point _point, bool _reportCorrupted, bool _reportRedSituation)
    {
        if (_point.ReturnRedSituation())
        {
            // A red point reported as red triggers no check. If it is not reported as red, both
            // FindSpecialUnit and DoNotWrong are checked, whether or not it was reported as
            // corrupted.
            if (_reportRedSituation == false)
            {
                if (_reportCorrupted)
                {
                    LevelInfo.Instance.CheckCondition(_showInformation, Dataset_Level.ConditionType.FindSpecialUnit, _unit, _point, false);
                    LevelInfo.Instance.CheckCondition(_showInformation, Dataset_Level.ConditionType.DoNotWrong, _unit, _point, false);
                }
                else
                {
                    LevelInfo.Instance.CheckCondition(_showInformation, Dataset_Level.ConditionType.FindSpecialUnit, _unit, _point, false);
                    LevelInfo.Instance.CheckCondition(_showInformation, Dataset_Level.ConditionType.DoNotWrong, _unit, _point, false);
                }
            }
        }
        else if (_point.ReturnIsCorrupted())
        {
            // On a corrupted point, a red report leads to a DoNotWrong check.
            if (_reportRedSituation)
            {
                LevelInfo.Instance.CheckCondition(_showInformation, Dataset_Level.ConditionType.DoNotWrong, _unit, _point, false);
            }
            else
            {
                // If neither red nor corrupted is reported on a corrupted point, that is also a
                // DoNotWrong check; a correct corrupted report triggers none.
                if (_reportCorrupted == false)
                {
                    LevelInfo.Instance.CheckCondition(_showInformation, Dataset_Level.ConditionType.DoNotWrong, _unit, _point, false);
                }
            }
        }
        else
        {
            // On a clean point, any red or corrupted report leads to a DoNotWrong check, and a
            // report of neither triggers none.
            if (_reportRedSituation)
            {
                LevelInfo.Instance.CheckCondition(_showInformation, Dataset_Level.ConditionType.DoNotWrong, _unit, _point, false);
            }
            else
            {
                if (_reportCorrupted)
                {
                    LevelInfo.Instance.CheckCondition(_showInformation, Dataset_Level.ConditionType.DoNotWrong, _unit, _point, false);
                }
            }
        }
    }

    /// <summary>
    /// The three report handlers pass the point, info page type and dialog flag unchanged to the
    /// matching PoliceManager report.
    /// </summary>
    public void OnClickButtonConfirmationInInformations(Point _point, ShowInformation.TypeShowInformation _typeShow, bool _playDialog)
    {
        PoliceManager.Instance.ReportConfirmationPoliceMan(_point, _typeShow, _playDialog);
    }

    public void OnClickButtonRedSituationInInformations(Point _point, ShowInformation.TypeShowInformation _typeShow, bool _playDialog)
    {
        PoliceManager.Instance.ReportRedSituationPoliceMan(_point, _typeShow, _playDialog);
    }

    public void OnClickButtonTruobleInInformations(Point _point, ShowInformation.TypeShowInformation _typeShow, bool _playDialog)
    {
        PoliceManager.Instance.ReportTroubledPoliceMan(_point, _typeShow, _playDialog);
    }

    public void OnClickButtonsInInformations()
    {
        PoliceManager.Instance.OnClickButtonsInformation();
    }

    public void SetInformationLevel(Dataset_Level _dataLevel)
    {
        hud.SetInformationLevel(_dataLevel);
    }

    public void LowUnitPass(float _timeShowLow)
    {
        hud.LowUnitPass(_timeShowLow);
    }

    public void AddGoal(int _value)
    {
        hud.AddGoalValue(_value);
    }

    public void AddValueCoin(int _value)
    {
        hud.AddValueCoin(_value);
    }
    public void IsExistSpecialUnit(bool _bool)
    {
        hud.IsExistSpecialUnit(_bool);
    }

    public Transform ReturnTrGoal()
    {
        return hud.ReturnTrGoal();
    }

    public void ActiveComputer(string _text)
    {
        hud.ActiveComputer(_text);
    }

    /// <summary>
    /// Switches the game mood back to Playing only when it is not already Playing.
    /// </summary>
    public void OnClickInformationComputer()
    {
        if (GameManager.ReturnMoodGame() != GameManager.MoodGame.Playing)
        {
            GameManager.SetMoodGame(GameManager.MoodGame.Playing);
        }
    }

    public void ClosedPageShowInformationComputer()
    {
        if (a_ClosedPageShowInformationComputer != null)
        {
            a_ClosedPageShowInformationComputer();
        }
    }

    public void AddWin_powerUp(Dataset_Level.WinType _winType, int _value)
    {
        hud.AddWin_PowerUp(_winType, _value);
    }
    #endregion

    /// <summary>
    /// GameManager starts the game before the start panel is hidden and the HUD is shown.
    /// </summary>
    public void StartGame()
    {
        GameManager.Instance.StartGame();
        startPanel.SetActive(false);
        hud.SetActive(true);
    }

    public void OnClickButtonRetry()
    {
        GameManager.Instance.Restart();
    }

    /// <summary>
    /// Only the goal from the level data reaches the end panel, together with the run results.
    /// </summary>
    public void EndGame(MetaLevels.SectionLevels _sectionLevel, Dataset_Level _level, bool _succeeded, int _nowValueGoal, int _valueCoin, int _indexLevel)
    {
        hud.SetActive(false);
        endPanel.EndGame(_sectionLevel, _level.goal, _succeeded, _nowValueGoal, _valueCoin, _indexLevel);
    }

    /// <summary>
    /// Time.timeScale is global and carries over across scene loads, so it is set back to 1 before
    /// leaving a game that may be paused.
    /// </summary>
    public void ReStart()
    {
        Time.timeScale = 1;
        GameManager.Instance.Restart();
    }

    public void BackToMenu(bool _LowIndexTutorial)
    {
        // The same time scale reset as ReStart; the flag goes to GameManager unchanged.
        Time.timeScale = 1;
        GameManager.Instance.BackToMenu(_LowIndexTutorial);
    }
    public void OnClickUpgradeButton()
    {
        GameManager.Instance.OnClickUpgradeButton();
    }

    public void OnClickVedio()
    {
        if (a_OnClickVideo != null)
            a_OnClickVideo();
    }

    public void ContinueGame()
    {
        pausePanel.SetActive(false);
        hud.SetActive(true);
        GameManager.Instance.DonotPauseAndCountinue();
    }

    /// <summary>
    /// Fills the chance-again panel with the failed condition, the coin value and the two button
    /// callbacks, then shows it.
    /// </summary>
    public void SetInformationForChanceAgainRunCondition(Dataset_Level.ConditionType _conditionType, int _valueCoin, Action a_ClickExit, Action a_clickCoin)
    {
        panelChanceAgain.SetInformationForRunCondition(_conditionType, _valueCoin, a_ClickExit, a_clickCoin);
        panelChanceAgain.SetActive(true);
    }

    /// <summary>
    /// Sets up the chance-again panel for a win that did not complete the goal and passes through
    /// the exit and continue callbacks.
    /// </summary>
    public void SetInformationForChanceAgainEndWin(Dataset_Level.WinType _winType, int _valueCoin, Action a_ClickExit, Action a_clickCountinue)
    {
        panelChanceAgain.SetInformationForRunEndWinButDonotCompleteGoal(_winType, _valueCoin, a_ClickExit, a_clickCountinue);
    }

    public void SetInformationForEditor(MakeFace.ComponentFace _correctFace, MakeFace.ComponentFace _corruptedFace)
    {

    }

    public void SetData(Dataset_Person _person)
    {
    }

    public void OnClickIdentificationCardMatching()
    {
        hud.OnClickButtonIdentificationCardMaching();
    }

    public void ConfirmationIdentificationCardUnit()
    {
        hud.ConfirmationIdentificationCardUnit();
    }

    public void TroubledIdentificationCardUnit()
    {
        hud.TroubledIdentificationCardUnit();
    }

    public void RedSituationIdentificationCardUnit()
    {
        hud.RedSituationIdentificationCardUnit();
    }

    public void ConfirmationCarCardUnit()
    {
        hud.ConfirmationCarCardUnit();
    }

    public void TroubledCarCardUnit()
    {
        hud.TroubledCarCardUnit();
    }

    public void RedSituationCarCardUnit()
    {
        hud.RedSituationCarCardUnit();
    }

    public void OnClickObvirexRobot()
    {
        hud.OnClickObvirexRobot();
    }

    public void SelectedUnit_ObvirexRobot()
    {
        hud.SelectedUnit_ObvirexRobot();
    }

    /// <summary>
    /// Applies boosters chosen outside the level through BoosterManager's no-cost path.
    /// </summary>
    public void ActiveBoosters(List<Booster> _boosters)
    {
        boosterManager.ActiveBoosters(_boosters);
    }

    /// <summary>
    /// Raises BoosterManager's a_UseBooster again as a_useBooster, with the same task type and
    /// count.
    /// </summary>
    public void UseBooster(DataDailyTasks.TypedailyTask _typeDailyTask, int _int)
    {
        if (a_useBooster != null)
            a_useBooster(_typeDailyTask, _int);
    }
}
