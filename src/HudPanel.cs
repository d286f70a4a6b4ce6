/*
 * Acts as the single entry point for the in-play overlay. Calls from game code are forwarded down
 * to the progress-bar pool, the information manager and the exit button. Events from the
 * information manager and the pause button are raised again through this class's own events.
 * Subscriptions exist only while the object is enabled, so events raised while the HUD is hidden
 * are not passed on. LoadingBeforeStartGame must run before any bars are requested, since it
 * builds the bar pool. The drone methods are called as a pair to hide and then restore HUD
 * elements.
 */
using UnityEngine;

public class HudPanel : MonoBehaviour
{
    public Hud_LoadingManager hud_LoadingManager;
    [SerializeField] private ShowInformatinManager_Hud showInformationManager;
    [SerializeField] private Clickable_Ui buttonPause;
    [SerializeField] private ExitButtonAfterReciveGoad exitButtonAfterReciveGoad;

    /// <summary>
    /// These objects are hidden by OnClickObvirexRobot and shown again by SelectedUnit_ObvirexRobot.
    /// </summary>
    [Header("PowerUp")]
    [SerializeField] private GameObject[] objDeActiveWhenActiveObvirex;

    /// <summary>
    /// Exposed through ReturnTrGoal for callers that need the transform of the goal display.
    /// </summary>
    public Transform trGoal;

    public event System.Action a_OnClickInformationComputer;
    public event System.Action<ShowInformation, Unit, Point, bool, bool> a_CheckCondition;
    public event System.Action<Point, ShowInformation.TypeShowInformation, bool> a_onClickButtonRedSituation;
    public event System.Action<Point, ShowInformation.TypeShowInformation, bool> a_onClickButtonConfirmation;
    public event System.Action<Point, ShowInformation.TypeShowInformation, bool> a_OnClickButtonTroubled;
    public event System.Action a_OnclickButtons_Informations;
    public event System.Action a_OnClickButtonPause;
    public event System.Action<Dataset_Level.WinType> a_endTimeGame;
    public event System.Action a_ClosedPageShowInformationComputer;
    /// <summary>
    /// Each handler added here has a matching removal in OnDisable. Adding one without the other
    /// would pass events on twice after the HUD is re-enabled.
    /// </summary>
    private void OnEnable()
    {
        showInformationManager.a_OnClickButton += OnClickButtonInInformation;
        showInformationManager.a_CheckCondition += CheckCondition;
        showInformationManager.a_OnClickButtonConfirmation += OnClickButtonConfirmationInInformation;
        showInformationManager.a_OnClickButtonRedSituation += OnClickButtonRedSituationInInformation;
        showInformationManager.a_OnClickButtonTroubled += OnClickButtonTroubleInInformation;
        showInformationManager.a_OnClickInformationComputer += OnClickShowInformationComputer;

        buttonPause.a_onClick += OnClickButtonPause;

        showInformationManager.a_ClosedPageShowInformationComputer += ClosedPageShowInformationComputer;
    }

    private void OnDisable()
    {
        showInformationManager.a_OnClickButton -= OnClickButtonInInformation;
        showInformationManager.a_OnClickButtonConfirmation -= OnClickButtonConfirmationInInformation;
        showInformationManager.a_OnClickButtonRedSituation -= OnClickButtonRedSituationInInformation;
        showInformationManager.a_OnClickButtonTroubled -= OnClickButtonTroubleInInformation;
        showInformationManager.a_OnClickInformationComputer -= OnClickShowInformationComputer;
        showInformationManager.a_CheckCondition -= CheckCondition;

        buttonPause.a_onClick -= OnClickButtonPause;

        showInformationManager.a_ClosedPageShowInformationComputer -= ClosedPageShowInformationComputer;
    }
    /// <summary>
    /// Builds the bar pool and resets the information manager and exit button, then hides the HUD
    /// for the first time.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        hud_LoadingManager.LoadingBeforeStartGame();
        showInformationManager.LoadingBeforeStartGame();
        exitButtonAfterReciveGoad.LoadingBeforeStartGame();

        SetActive(false);
    }
    public void LoadingBeforeEndGame()
    {
        showInformationManager.LoadingBeforeEndGame();
        exitButtonAfterReciveGoad.LoadingBeforeEndGame();

    }

    /// <summary>
    /// Starts a free pooled bar at the screen position of _pos. _a_endLoading runs once when the
    /// bar's time ends, and the request is dropped if every bar is busy.
    /// </summary>
    public void ActiveLoading(Point _point, float _timeLoading, Vector3 _pos, System.Action _a_endLoading)
    {
        hud_LoadingManager.FindLoading(_point, _timeLoading, _pos, _a_endLoading);
    }
    /// <summary>
    /// Applies the same new end time to every bar that is currently running.
    /// </summary>
    public void ChangeTimeAllActiveLoading(float _value)
    {
        hud_LoadingManager.ChangeTimeEndActivePools(_value);
    }
    /// <summary>
    /// Removes the running bars tied to _vehicle without running their end callbacks, then passes
    /// the vehicle on to the information manager.
    /// </summary>
    public void IsProblemInVehicle(Unit _vehicle)
    {
        hud_LoadingManager.IsProblemInVehicle(_vehicle);
        showInformationManager.IsProblemInVehicle(_vehicle);
    }
    /// <summary>
    /// Only showing refreshes the information view. Hiding just disables the object, which also
    /// removes the relays set up in OnEnable.
    /// </summary>
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
        if (_bool)
        {
            showInformationManager.SetActiveShowInfo(_bool);
        }
    }
    public void IsExistSpecialUnit(bool _bool)
    {
        showInformationManager.IsExistSpecialUnit(_bool);
    }
    public void SetActiveInformationCar(Point _point, bool _active)
    {
        showInformationManager.SetActiveInformationCar(_point, _active);
    }
    public void SetActiveInformationDriver(Point _point, bool _active)
    {
        showInformationManager.SetActiveInformationDriver(_point, _active);
    }
    public void SetActiveInformationPersonBackSeat(Point _point, bool _active)
    {
        showInformationManager.SetActiveInformationPersonBackSeat(_point, _active);
    }
    public void DeActiveAllPageInfoUnit()
    {
        showInformationManager.DeActivePanelInfoUnitsInDiagnosis();
    }
    /// <summary>
    /// The handlers from here down to OnClickButtonInInformation only raise the information
    /// manager's events again, and do nothing when no listener is attached.
    /// </summary>
    public void CheckCondition(ShowInformation _showInformation, Unit _unit, Point _point, bool _reportCorrupted, bool _reportRedSituation)
    {
        if (a_CheckCondition != null)
        {
            a_CheckCondition(_showInformation, _unit, _point, _reportCorrupted, _reportRedSituation);
        }
    }
    public void OnClickButtonConfirmationInInformation(Point _point, ShowInformation.TypeShowInformation _typeShowInfo, bool _playDialog)
    {
        if (a_onClickButtonConfirmation != null)
        {
            a_onClickButtonConfirmation(_point, _typeShowInfo, _playDialog);
        }
    }
    public void OnClickButtonRedSituationInInformation(Point _point, ShowInformation.TypeShowInformation _typeShowInfo, bool _playDialog)
    {
        if (a_onClickButtonRedSituation != null)
        {
            a_onClickButtonRedSituation(_point, _typeShowInfo, _playDialog);
        }
    }
    public void OnClickButtonTroubleInInformation(Point _point, ShowInformation.TypeShowInformation _typeShowInfo, bool _playDialog)
    {
        if (a_OnClickButtonTroubled != null)
        {
            a_OnClickButtonTroubled(_point, _typeShowInfo, _playDialog);
        }
    }
    public void OnClickButtonInInformation()
    {
        if(a_OnclickButtons_Informations != null)
        {
            a_OnclickButtons_Informations();
        }
    }
    public void SetInformationLevel(Dataset_Level _dataLevel)
    {
        showInformationManager.SetInformationLevel(_dataLevel);
    }
    public void AddWin_PowerUp(Dataset_Level.WinType _winType, int _value)
    {
        showInformationManager.AddWin_PowerUp(_winType, _value);
    }

    public void LowUnitPass(float _timeShowLow)
    {
        showInformationManager.LowUnitPass(_timeShowLow);
    }


    public void AddGoalValue(int _value)
    {
        showInformationManager.AddGoalValue(_value);
    }
    public void AddValueCoin(int _value)
    {
        showInformationManager.AddValueCoin(_value);
    }
    public Transform ReturnTrGoal()
    {
        return trGoal;

    }
    /// <summary>
    /// Shows _text on the information manager's computer page. Clicks that open and close that page
    /// come back through a_OnClickInformationComputer and a_ClosedPageShowInformationComputer.
    /// </summary>
    public void ActiveComputer(string _text)
    {
        showInformationManager.ShowInformationComputer(_text);
    }
    public void OnClickShowInformationComputer()
    {
        if (a_OnClickInformationComputer != null)
        {
            a_OnClickInformationComputer();
        }
    }
    public void ClosedPageShowInformationComputer()
    {
        if (a_ClosedPageShowInformationComputer != null)
        {
            a_ClosedPageShowInformationComputer();
        }
    }
    public void CorrectDiagnosisRedSituation()
    {
        showInformationManager.CorrectDiagnosisRedSituation();
    }
    /// <summary>
    /// Raises the pause button click again. Nothing in this class pauses the game itself.
    /// </summary>
    public void OnClickButtonPause()
    {
        if(a_OnClickButtonPause != null)
        {
            a_OnClickButtonPause();
        }
    }
    /// <summary>
    /// The callback given here becomes the exit button's only click handler, replacing any earlier
    /// one.
    /// </summary>
    public void SetActiveExitButtonWhenReciveGoal(bool _active, System.Action _a_onClickButton)
    {
        exitButtonAfterReciveGoad.SetActive(_active, _a_onClickButton);
    }
    /// <summary>
    /// The card actions from here to RedSituationCarCardUnit are forwarded unchanged to the
    /// information manager.
    /// </summary>
    public void OnClickButtonIdentificationCardMaching()
    {
        showInformationManager.OnClickButtonIdentificationMatching();
    }
    public void ConfirmationIdentificationCardUnit()
    {
        showInformationManager.ConfirmationIdentificationCardMatchingUnit();
    }
    public void TroubledIdentificationCardUnit()
    {
        showInformationManager.TroubledIdentificationCardMatchingUnit();
    }
    public void RedSituationIdentificationCardUnit()
    {
        showInformationManager.RedSituationIdentificationCardUnit();
    }
    public void ConfirmationCarCardUnit()
    {
        showInformationManager.ConfirmationCarCardUnit();
    }
    public void TroubledCarCardUnit()
    {
        showInformationManager.TroubledCarCardUnit();
    }
    public void RedSituationCarCardUnit()
    {
        showInformationManager.RedSituationCarCardUnit();
    }
    /// <summary>
    /// Clears all arrows, switches the information manager and the progress bars into drone mode,
    /// and hides the listed objects. Running bars stay counted as busy while they are hidden.
    /// </summary>
    public void OnClickObvirexRobot()
    {
        MarksManager.Instance.DeactivrAllArrows();
        showInformationManager.OnClickObvirexRobot();
        hud_LoadingManager.ActiveObvirexRobot();

        for (int i = objDeActiveWhenActiveObvirex.Length - 1; i >= 0 ; i--)
        {
            objDeActiveWhenActiveObvirex[i].SetActive(false);
        }
    }
    /// <summary>
    /// Reverses OnClickObvirexRobot: bars that were running reappear and the listed objects are
    /// shown again.
    /// </summary>
    public void SelectedUnit_ObvirexRobot()
    {
        showInformationManager.SelectedUnit_ObvirexRobot();
        hud_LoadingManager.SelectedUnitByObvirexRobot();

        for (int i = objDeActiveWhenActiveObvirex.Length - 1; i >= 0; i--)
        {
            objDeActiveWhenActiveObvirex[i].SetActive(true);
        }
    }
}
