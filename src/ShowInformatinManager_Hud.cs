/*
 * Sits between the HUD cards (car, person, level, computer and computer icon) and the rest of the
 * game. Calls from outside are forwarded down to the cards. Button events from the car and person
 * cards come back up through this class's own events, after both cards have been hidden. Card
 * subscriptions are added in LoadingBeforeStartGame and removed in LoadingBeforeEndGame, so the
 * two must be called in pairs. The computer's a_closedPage subscription instead follows OnEnable
 * and OnDisable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShowInformatinManager_Hud : MonoBehaviour
{
    #region Field & Properties
    [SerializeField] private GameObject obj;

    [SerializeField] private ShowInformationCar showInformationCar;
    [SerializeField] private ShowInfotmationPerson showInformationPerson;
    [SerializeField] private ShowInformationLevel showInformationLevel;
    [SerializeField] private ShowInformtionComputer showInformtionComputer;
    [SerializeField] private ShowInformtionComputer showInformtionIconComputer;

    /// <summary>
    /// Used only when a RunDelay coroutine is started with _usePowerUp true. The click handlers in
    /// this class pass false, so they never wait.
    /// </summary>
    [Header("Data")]
    [SerializeField] private float timeDelayForDeActiveShowInformationPersonAndCard;
    #endregion Field & Properties

    #region Action
    public event System.Action a_OnClickInformationComputer;
    public event System.Action a_OnClickButton;
    #endregion Action

    #region Action <Point, TypeShowInformation, bool>
    /// <summary>
    /// Relayed unchanged from the car and person cards, which raise it on every verdict click
    /// before checking the game mood.
    /// </summary>
    public event System.Action<ShowInformation, Unit, Point, bool, bool> a_CheckCondition;
    public event System.Action<Point, ShowInformation.TypeShowInformation, bool> a_OnClickButtonConfirmation;
    public event System.Action<Point, ShowInformation.TypeShowInformation, bool> a_OnClickButtonRedSituation;
    public event System.Action<Point, ShowInformation.TypeShowInformation, bool> a_OnClickButtonTroubled;
    #endregion Action <Point, TypeShowInformation, bool>

    #region Main Method
    private void OnEnable()
    {
        showInformtionComputer.a_closedPage += ClosedPageShowInformationComputer;
    }

    private void OnDisable()
    {
        showInformtionComputer.a_closedPage -= ClosedPageShowInformationComputer;
    }

    /// <summary>
    /// The object is activated first, so if it was inactive OnEnable hooks a_closedPage. The cards
    /// are reset before handlers are attached. A second call without LoadingBeforeEndGame attaches
    /// every handler again, and each click would then be relayed twice.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        gameObject.SetActive(true);

        showInformationCar.LoadingBeforeStartGame();
        showInformationPerson.LoadingBeforeStartGame();

        showInformationLevel.LoadingBeforeStartGame();
        showInformtionComputer.LoadingBeforeStartGame();
        showInformtionIconComputer.LoadingBeforeStartGame();

        showInformationCar.a_OnClickButtonConfirmation += OnClickConfirmation;
        showInformationCar.a_OnClickButtonTrobled += OnClickTroubled;
        showInformationCar.a_OnClickButtonRedSituation += OnClickRedSituation;
        showInformationCar.a_checkCondition += CheckCondition;

        showInformationPerson.a_checkCondition += CheckCondition;
        showInformationPerson.a_OnClickButtonConfirmation += OnClickConfirmation;
        showInformationPerson.a_OnClickButtonTrobled += OnClickTroubled;
        showInformationPerson.a_OnClickButtonRedSituation += OnClickRedSituation;

        showInformtionComputer.a_Click += OnClickInformationComputer;
    }

    /// <summary>
    /// Removes exactly the handlers added at start. The cards are reset, but this object itself is
    /// left active.
    /// </summary>
    public void LoadingBeforeEndGame()
    {
        showInformationCar.LoadingBeforeEndGame();
        showInformationPerson.LoadingBeforeEndGame();

        showInformationLevel.LoadingBeforeEndGame();
        showInformtionComputer.LoadingBeforeEndGame();
        showInformtionIconComputer.LoadingBeforeEndGame();

        showInformationCar.a_OnClickButtonConfirmation -= OnClickConfirmation;
        showInformationCar.a_OnClickButtonTrobled -= OnClickTroubled;
        showInformationCar.a_OnClickButtonRedSituation -= OnClickRedSituation;
        showInformationCar.a_checkCondition -= CheckCondition;

        showInformationPerson.a_checkCondition -= CheckCondition;
        showInformationPerson.a_OnClickButtonConfirmation -= OnClickConfirmation;
        showInformationPerson.a_OnClickButtonTrobled -= OnClickTroubled;
        showInformationPerson.a_OnClickButtonRedSituation -= OnClickRedSituation;

        showInformtionComputer.a_Click -= OnClickInformationComputer;
    }

    public void SetActiveShowInfo(bool _bool)
    {
        showInformationLevel.SetActive(_bool);
    }
    #endregion Main Method

    #region Sub Methods
    public void SetInformationLevel(Dataset_Level _dataLevel)
    {
        showInformationLevel.SetInformation(_dataLevel);
    }
    
    public void LowUnitPass(float _timeShowLow)
    {
        showInformationLevel.LowUnitPass(_timeShowLow);
    }

    public void AddWin_PowerUp(Dataset_Level.WinType _winType, int _value)
    {
        showInformationLevel.AddWin_PowerUp(_winType, _value);
    }

    public void AddGoalValue (int _value)
    {
        showInformationLevel.AddGoalValue(_value);
    }

    public void AddValueCoin(int _value)
    {
        showInformationLevel.AddCoin(_value);
    }

    /// <summary>
    /// The same flag goes to both cards, so the red-situation marker shows on both or on neither.
    /// </summary>
    public void IsExistSpecialUnit(bool _bool)
    {
        showInformationCar.SetActiveRedSituation(_bool);
        showInformationPerson.SetActiveRedSituation(_bool);
    }

    /// <summary>
    /// The vehicle flag makes the card's SetType report car. Passing a null point clears the card's
    /// point and leaves its patience bar as it was, which is how the hide calls below use it.
    /// </summary>
    public void SetActiveInformationCar(Point _point, bool _active)
    {
        showInformationCar.SetPoint(_point, false, false, true);
        showInformationCar.SetActive(_active);
    }
    
    /// <summary>
    /// The driver and back-seat views share one person card; only the flags passed to SetPoint tell
    /// them apart when the card reports its type.
    /// </summary>
    public void SetActiveInformationDriver(Point _point, bool _active)
    {
        showInformationPerson.SetPoint(_point, true, false, false);
        showInformationPerson.SetActive(_active);
    }
    
    public void SetActiveInformationPersonBackSeat(Point _point, bool _active)
    {
        showInformationPerson.SetPoint(_point, false, true, false);
        showInformationPerson.SetActive(_active);
    }

    public void IsProblemInVehicle(Unit _vehicle)
    {
        showInformationPerson.IsProblemInVehicle(_vehicle);
        showInformationCar.IsProblemInVehicle(_vehicle);
    }
    #endregion

    #region Sub Methods Events
    /// <summary>
    /// A coroutine that never yields runs to the end inside StartCoroutine, so with _usePowerUp
    /// false the cards close and the events fire at once.
    /// </summary>
    public void OnClickConfirmation(ShowInformation _showInformation, Point _point, ShowInformation.TypeShowInformation _typeShowInformation, bool _playDialog)
    {
        StartCoroutine(RunDelayOnClickConfirmation(_showInformation, _point, _typeShowInformation, _playDialog, false));
    }

    /// <summary>
    /// With _usePowerUp true, the cards stay visible for
    /// timeDelayForDeActiveShowInformationPersonAndCard seconds first. Both cards are hidden before
    /// any event is raised, and hiding the driver view also hides the back-seat view because they
    /// share one card. The specific event fires before the general a_OnClickButton, and
    /// _showInformation is not passed on.
    /// </summary>
    public IEnumerator RunDelayOnClickConfirmation(ShowInformation _showInformation, Point _point, ShowInformation.TypeShowInformation _typeShowInformation, bool _playDialog, bool _usePowerUp = false)
    {
        if (_usePowerUp)
        {
            yield return new WaitForSeconds(timeDelayForDeActiveShowInformationPersonAndCard);
        }

        SetActiveInformationCar(null, false);
        SetActiveInformationDriver(null, false);

        a_OnClickButtonConfirmation?.Invoke(_point, _typeShowInformation, _playDialog);
        a_OnClickButton?.Invoke();
    }

    public void CheckCondition(ShowInformation _showInformation, Unit _unit, Point _point, bool _reportProblem, bool _reportRed)
    {
        a_CheckCondition?.Invoke(_showInformation, _unit, _point, _reportProblem, _reportRed);
    }

    public void OnClickRedSituation(ShowInformation _showInformation, Point _point, ShowInformation.TypeShowInformation _typeShowInformation, bool _playDialog)
    {
        StartCoroutine(RunDelayOnClickRedSituation(_showInformation, _point, _typeShowInformation, _playDialog, false));
    }

    /// <summary>
    /// Same order as the confirmation path; only the specific event raised differs.
    /// </summary>
    public IEnumerator RunDelayOnClickRedSituation(ShowInformation _showInformation, Point _point, ShowInformation.TypeShowInformation _typeShowInformation, bool _playDialog, bool _usePowerUp = false)
    {
        if (_usePowerUp)
        {
            yield return new WaitForSeconds(timeDelayForDeActiveShowInformationPersonAndCard);
        }

        SetActiveInformationCar(null, false);
        SetActiveInformationDriver(null, false);

        a_OnClickButtonRedSituation?.Invoke(_point, _typeShowInformation, _playDialog);
        a_OnClickButton?.Invoke();
    }

    public void OnClickTroubled (ShowInformation _showInformation, Point _point, ShowInformation.TypeShowInformation _typeShowInformation, bool _playDialog)
    {
        StartCoroutine(RunDelayOnClickTroubled(_showInformation, _point, _typeShowInformation, _playDialog, false));
    }

    /// <summary>
    /// Same order as the confirmation path, raising a_OnClickButtonTroubled.
    /// </summary>
    public IEnumerator RunDelayOnClickTroubled(ShowInformation _showInformation, Point _point, ShowInformation.TypeShowInformation _typeShowInformation, bool _playDialog, bool _usePowerUp = false)
    {
        if (_usePowerUp)
        {
            yield return new WaitForSeconds(timeDelayForDeActiveShowInformationPersonAndCard);
        }

        SetActiveInformationCar(null, false);
        SetActiveInformationDriver(null, false);

        a_OnClickButtonTroubled?.Invoke(_point, _typeShowInformation, _playDialog);
        a_OnClickButton?.Invoke();
    }

    /// <summary>
    /// The same text goes to both the computer page and its icon view.
    /// </summary>
    public void ShowInformationComputer(string _textDescription)
    {
        showInformtionComputer.ShowDescription(_textDescription);
        showInformtionIconComputer.ShowDescription(_textDescription);
    }
    #endregion Sub Methods Events

    #region Other Method
    public void OnClickInformationComputer()
    {
        a_OnClickInformationComputer?.Invoke();
    }

    /// <summary>
    /// Fed by the a_closedPage subscription made in OnEnable, so it fires only while this object is
    /// enabled.
    /// </summary>
    public event System.Action a_ClosedPageShowInformationComputer;
    public void ClosedPageShowInformationComputer()
    {
        a_ClosedPageShowInformationComputer?.Invoke();
    }

    public void CorrectDiagnosisRedSituation()
    {
        showInformtionIconComputer.CorrectDiagnosisRedSituation();
    }

    /// <summary>
    /// The methods from here down run a card's button handler directly, so for the car card the
    /// sound, condition check, report and events happen just as on a real click.
    /// </summary>
    public void OnClickButtonIdentificationMatching()
    {
        showInformationPerson.OnClickButtonMatching();
    }
    public void ConfirmationIdentificationCardMatchingUnit()
    {
        showInformationPerson.OnClickConfirmation();
    }

    public void TroubledIdentificationCardMatchingUnit()
    {
        showInformationPerson.OnClickTrobled();
    }

    public void RedSituationIdentificationCardUnit()
    {
       showInformationPerson.OnClickRedSituation();
    }

    public void ConfirmationCarCardUnit()
    {
        showInformationCar.OnClickConfirmation();
    }

    public void TroubledCarCardUnit()
    {
        showInformationCar.OnClickTrobled();
    }

    public void RedSituationCarCardUnit()
    {
        showInformationCar.OnClickRedSituation();
    }

    /// <summary>
    /// Hides the level info while the robot is in use; SelectedUnit_ObvirexRobot shows it again.
    /// </summary>
    public void OnClickObvirexRobot()
    {
        SetActiveShowInfo(false);
    }

    public void SelectedUnit_ObvirexRobot()
    {
        SetActiveShowInfo(true);
    }

    /// <summary>
    /// Closes both the car and person cards without raising any event.
    /// </summary>
    public void DeActivePanelInfoUnitsInDiagnosis()
    {
        SetActiveInformationCar(null, false);
        SetActiveInformationDriver(null, false);
    }
    #endregion Other Method
}
