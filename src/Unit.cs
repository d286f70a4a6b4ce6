/*
 * A vehicle at the checkpoint with its driver, an optional back-seat person, six inspection points,
 * a patience bar and a coin value. UnitManager pools it: SetInformationUnit dresses it from the
 * data and drives it to its place; the points' reports decide it (accept, escape, misdiagnosis);
 * SetInformationOriginAndTarget + Leave drive it away, after which it frees itself for the pool.
 */
using System;
using System.Collections;
using UnityEngine;
using static LantaLin.SpecialData.Sound;
using Dalsaza.Client.Sound;

/// <summary>
/// All verdict state is reset in SetInformationUnit, so a reused instance carries no flags from its
/// previous car.
/// </summary>
public class Unit : MonoBehaviour
{
    #region Variable
    [SerializeField] private Vehicle vehicle;
    [SerializeField] private Person driver;
    [SerializeField] private Person personBackSeat;
    [SerializeField] private Patience patience;
    [SerializeField] private PointsManager pointsManager;
    [SerializeField] private Move move;
    [SerializeField] private Clickable clickable;
    [SerializeField] private Transform trVitualReward;

    /// <summary>
    /// Lane index in PlaceManager, passed with the accept and escape events.
    /// </summary>
    public int indexPlace;
    /// <summary>
    /// Set only when a correct report meets a unit that escapes on detection; Leave then uses the
    /// escape speed.
    /// </summary>
    public bool escape;
    /// <summary>
    /// Chosen each use by the person's gender; null when there is no person data or the dialog list
    /// is empty.
    /// </summary>
    public InfoDialog nowDialog_Driver;
    public InfoDialog nowDialog_Passanger;

    private UnitManager.InformationUnit info;
    private Dataset_Unit dataUnit;
    private DataSpriteVehicle dataSpriteVehicle;
    private PointsManager.InformationPoints infoPoints;
    private PointsManager.InformationSpecialPoints infoSpecialPoints;
    private InfoOriginAndTarget infoOriginAndTarget;
    private Vector3 spawnPos;
    private int valueCoin;
    private bool isUse, isVip, isFourDoors, isAngry, selectByRobot;
    /// <summary>
    /// endCheck makes the first verdict final, so later reports and the all-checked event cannot
    /// change payCoin or fire verdict events again. acceptedWrongPoint records any corrupted or red
    /// point that was passed as fine.
    /// </summary>
    private bool endCheck, payCoin, reportProblem, acceptedWrongPoint;
    /// <summary>
    /// Callbacks from HaveSpecialGuard; they run when Leave starts and ends and are then cleared.
    /// </summary>
    private Action a_moveSpecialGuard, a_endMoveSpecialGuard;

    /// <summary>
    /// Start and end of the leave drive; it must be set before Leave is called.
    /// </summary>
    public class InfoOriginAndTarget
    {
        public Vector3 _startPos;
        public Vector3 _targetPos;
    }
    #endregion

    #region Events
    public event Action a_onClickDown;
    public event Action<Unit> a_onClickUp;
    public event Action<Unit, int> a_accept;
    public event Action<Unit, bool, bool, int> a_escape;
    public event Action<Unit, bool> a_ReportIsProblem;
    public event Action<Unit, Point> a_ReportNoProblemInPoint;
    public event Action<Unit> a_Misdiagnosis;
    public event Action<Unit> a_Correctdiagnosis;
    public event Action<Unit> a_ReportRedSituation;
    public event Action<Unit, Dataset_Level.ConditionType> a_EndPatience;
    public event Action<Unit> a_Angry;
    public event Action<Unit> a_CheckAllPoint;

    /// <summary>
    /// Handlers are added here and removed in OnDisable, so a hidden unit does not react and
    /// re-enabling does not attach them twice.
    /// </summary>
    private void OnEnable()
    {
        clickable.a_OnClickDown += OnClickDown;
        clickable.a_OnClickUp += OnClickUp;
        // Each move step is passed straight to the vehicle.
        move.a_moveToWard += vehicle.SetInformationMove;
        pointsManager.a_ReportIsProblemInPoint += ReportIsProblemInPoint;
        pointsManager.a_ReportIsRedSituationPoint += ReportIsRedSituationPoint;
        pointsManager.a_ReportIsNotProblemInPoint += ReportIsNotProblemInPoint;
        pointsManager.a_CheckedAllPoints += CheckedAllPoints;
    }
    private void OnDisable()
    {
        clickable.a_OnClickDown -= OnClickDown;
        clickable.a_OnClickUp -= OnClickUp;
        move.a_moveToWard -= vehicle.SetInformationMove;
        pointsManager.a_ReportIsProblemInPoint -= ReportIsProblemInPoint;
        pointsManager.a_ReportIsRedSituationPoint -= ReportIsRedSituationPoint;
        pointsManager.a_ReportIsNotProblemInPoint -= ReportIsNotProblemInPoint;
        pointsManager.a_CheckedAllPoints -= CheckedAllPoints;
    }
    private void OnClickDown()
    {
        a_onClickDown?.Invoke();
    }
    private void OnClickUp()
    {
        a_onClickUp?.Invoke(this);
    }
    #endregion

    #region LoadingManagerFunctions
    public void LoadingBeforeStartGame()
    {
        vehicle.LoadingBeforeStartGame();
        driver.LoadingBeforeStartGame();
        personBackSeat.LoadingBeforeStartGame();
        patience.LoadingBeforeStartGame();
        pointsManager.LoadingBeforeStartGame();
        move.LoadingBeforeStartGame();
        // Clicking the whole unit is off by default; it is turned on only for robot selection.
        SetActiveCollider(false);
        SetUse(false);
    }
    public void LoadingBeforeEndGame()
    {
        vehicle.LoadingBeforeEndGame();
        driver.LoadingBeforeEndGame();
        personBackSeat.LoadingBeforeEndGame();
        patience.LoadingBeforeEndGame();
        pointsManager.LoadingBeforeEndGame();
    }
    public void LoadingAfterLoadLevel(Dataset_Level _level)
    {
        // The happy icons on the patience bar show only when the level goal type is ConsentUnit.
        patience.SetActiveObjHappies(_level.goal.goalType == Dataset_Level.GoalType.ConsentUnit);
    }
    #endregion

    #region SetData
    public void SetInfoLevel(DataCity _dataCity, MetaLevels.SectionLevels _sectionLevel, MetaLevels.SectionLevels.Level _level)
    {
    }
    public void SetSpawnPosAndTargetEnd(Vector3 _spawnPos, Vector3 _targetEnd)
    {
        // The spawn x and z, combined with the lane's y, give the arrival start point in
        // SetInformationUnit.
        spawnPos = _spawnPos;
    }

    public IEnumerator SetInformationUnit(UnitManager.InformationUnit _info, InfoDialog[] _dialogsMen, InfoDialog[] _dialogsWomen,
        Dataset_Vehicle _dataVehicle, Dataset_Unit _dataUnit, Dataset_SpecialUnit _specialUnit, Place _place,
        DataSpriteVehicle _dataSpriteVehicle, bool _isVip, bool _isFourDoors, int _indexPlace, Action _onActive, Action _onReadyForCheck)
    {
        info = _info;
        dataUnit = _dataUnit;
        dataSpriteVehicle = _dataSpriteVehicle;
        isVip = _isVip;
        isFourDoors = _isFourDoors;
        indexPlace = _indexPlace;
        // Clears every verdict flag because the instance is reused for a new car.
        escape = isAngry = endCheck = payCoin = reportProblem = acceptedWrongPoint = false;
        a_moveSpecialGuard = a_endMoveSpecialGuard = null;
        // With integer MinCoin and MaxCoin, the +1 makes MaxCoin reachable, since the int Range
        // excludes its upper end. For example, a pick of 15 times a car ratio of 1.5 and a penalty
        // ratio of 1 gives 22.5, which RoundToInt rounds to the even 22.
        valueCoin = Mathf.RoundToInt(UnityEngine.Random.Range(_dataUnit.MinCoin, _dataUnit.MaxCoin + 1) * _dataSpriteVehicle.ratioCoin * _info.ratioCoin_UpGradePenalty);

        vehicle.SetData(_dataVehicle, _dataSpriteVehicle);
        Dataset_Person _dataDriver = _dataUnit.GetDataSet_PersonDriver();
        Dataset_Person _dataBackSeat = _dataUnit.GetDataSet_personBackSeat();
        // Missing driver or back-seat data leaves that person without a SetData call, and its
        // dialog becomes null below.
        if (_dataDriver != null)
            driver.SetData(_dataDriver);
        if (_dataBackSeat != null)
            personBackSeat.SetData(_dataBackSeat);
        nowDialog_Driver = ChoiceDialog(_dataDriver, _dialogsMen, _dialogsWomen);
        nowDialog_Passanger = ChoiceDialog(_dataBackSeat, _dialogsMen, _dialogsWomen);

        // Any special-unit data turns on red situations at the plaque, driver and back-seat
        // points, but only for those the unit has as objectives.
        SetInformationPoints(_specialUnit != null);

        Vector3 _target = _place.ReturnPos();
        // The drive starts level with the lane in y. On arrival the points and patience bar come
        // on and the caller is told the unit is ready to check.
        move.SetInformationForAutoMoveByLerp(new Vector3(spawnPos.x, _target.y, spawnPos.z), _target, info.timeArriveToPlace, () =>
        {
            pointsManager.SetActive(true);
            // Patience gets its length and angry threshold from the unit info; Angry and
            // EndPatience raise this unit's events.
            patience.SetInformation(info.patience, info.pointAngry, Angry, EndPatience);
            patience.SetActive(true);
            _onReadyForCheck?.Invoke();
        });

        yield return null;//UnitManager shows the unit right after starting this
        _onActive?.Invoke();
        // Permission is given last, after the move target has been set.
        move.SetPermissionAutoMoveByLerp(true);
    }

    //a point is on when the unit has its objective; a special unit is wanted at plaque, driver and back seat
    private void SetInformationPoints(bool _isSpecial)
    {
        infoPoints = new PointsManager.InformationPoints();
        // Objective types outside the switch are ignored; when two objectives share a type, the
        // later one wins.
        for (int i = 0; i < dataUnit.Objectives.Count; i++)
        {
            Dataset_Objective _objective = dataUnit.Objectives[i];
            switch (_objective.Type)
            {
                case Dataset_Objective.ObjectiveType.plaque: infoPoints.activePointPlaque = true; infoPoints.ObjectivePlaque = _objective; break;
                case Dataset_Objective.ObjectiveType.Driver: infoPoints.activePointDriver = true; infoPoints.ObjectiveDriver = _objective; break;
                case Dataset_Objective.ObjectiveType.PersonBackSeat: infoPoints.activePointBackSeat = true; infoPoints.ObjectivePersonBackSeat = _objective; break;
                case Dataset_Objective.ObjectiveType.Trunk: infoPoints.activePointTrunk = true; infoPoints.ObjectiveTrunk = _objective; break;
                case Dataset_Objective.ObjectiveType.Inquire: infoPoints.activePointInqure = true; infoPoints.ObjectiveInquire = _objective; break;
                case Dataset_Objective.ObjectiveType.Dog: infoPoints.activePointDog = true; infoPoints.ObjectiveDog = _objective; break;
            }
        }
        // All three red flags are reassigned on each use.
        infoSpecialPoints.redSituationPointPlaque = _isSpecial && infoPoints.activePointPlaque;
        infoSpecialPoints.redSituationPointDriver = _isSpecial && infoPoints.activePointDriver;
        infoSpecialPoints.redSituationPointBackSeat = _isSpecial && infoPoints.activePointBackSeat;
        // The points manager gets which points are on, their objectives and the red flags before
        // arrival activates it.
        pointsManager.GetInformationPoints(infoPoints);
        pointsManager.GetInformationSpecialPoints(infoSpecialPoints);
    }

    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }
    public void SetUse(bool _bool)
    {
        isUse = _bool;
    }
    #endregion

    #region Points
    public void SetEventOnClickDown_Points(bool _add, Action a_Plaque, Action a_Driver, Action a_BackSeat, Action a_Trunk, Action a_Inquire, Action a_dog)
    {
        pointsManager.SetEventOnClickDown_Points(_add, a_Plaque, a_Driver, a_BackSeat, a_Trunk, a_Inquire, a_dog);
    }
    public void SetEventOnClickUp_Points(bool _add, Action<Point> a_Plaque, Action<Point> a_Driver, Action<Point> a_BackSeat, Action<Point> a_Trunk, Action<Point> a_Inquire, Action<Point> a_dog)
    {
        pointsManager.SetEventOnClickUp_Points(_add, a_Plaque, a_Driver, a_BackSeat, a_Trunk, a_Inquire, a_dog);
    }
    public void SetEnableColliderPoints(bool _bool)
    {
        pointsManager.SetEnableAllCollider(_bool);
    }

    /// <summary>
    /// A reported problem is a correct verdict only when the point really was corrupted; the same
    /// flag marks any escape that follows as a problem escape.
    /// </summary>
    private void ReportIsProblemInPoint(Point _point, bool _isCorrupted, bool _playDialog)
    {
        // The report event fires even after a verdict has been given, while Diagnosis below
        // ignores the report once endCheck is set.
        a_ReportIsProblem?.Invoke(this, _isCorrupted);
        if (_playDialog)
            PlayDialog(ReturnDialog(_point)?.reject);
        Diagnosis(_isCorrupted, _isCorrupted, false);
    }
    private void ReportIsRedSituationPoint(Point _point, bool _redSituation, bool _playDialog)
    {
        a_ReportRedSituation?.Invoke(this);
        // The escape line plays only when the red situation was real and this unit escapes on
        // detection; otherwise the stay line plays.
        if (_playDialog)
            PlayDialog(_redSituation && ReturnEscape() ? ReturnDialog(_point)?.escapeRedSituation : ReturnDialog(_point)?.stayRedSituation);
        // A red report is correct only when the point was red; it is then passed as red and never
        // as corrupted.
        Diagnosis(_redSituation, false, _redSituation);
    }
    private void ReportIsNotProblemInPoint(Point _point, bool _playDialog)
    {
        // Passing a bad point is not judged yet; |= remembers it, so one such mistake among
        // several checks still makes the final verdict a misdiagnosis.
        acceptedWrongPoint |= _point.ReturnIsCorrupted() || _point.ReturnRedSituation();
        // Each cleared point adds patience, and the callback keeps isAngry in step with the bar.
        patience.AddPatience(info.timeAddPatience, _angry => isAngry = _angry);
        a_ReportNoProblemInPoint?.Invoke(this, _point);
        if (_playDialog)
            PlayDialog(ReturnDialog(_point)?.accept);
    }
    private void CheckedAllPoints()
    {
        a_CheckAllPoint?.Invoke(this);
        // The all-checked event always fires, but a verdict is given only if no report has already
        // ended the check.
        if (endCheck)
            return;
        endCheck = true;
        // For example, if the plaque and the trunk were both passed and the trunk was corrupted,
        // the unit is a misdiagnosis and earns no coin, yet it still goes to the gate through
        // a_accept.
        if (acceptedWrongPoint)
        {
            IsMisdiagnosis("Accept");
        }
        else
        {
            payCoin = true;
            a_Correctdiagnosis?.Invoke(this);
        }
        a_accept?.Invoke(this, indexPlace);
    }

    //a reported problem or red situation: right or wrong, then escape or go to the gate
    private void Diagnosis(bool _correct, bool _pointIsCorrupted, bool _pointIsRed)
    {
        if (endCheck)
            return;
        endCheck = true;
        reportProblem = true;
        if (!_correct)
        {
            // A wrong report is a misdiagnosis: no coin, and the car is accepted through instead
            // of escaping.
            IsMisdiagnosis(_pointIsRed ? "RedSituation" : "Problem");
            a_accept?.Invoke(this, indexPlace);
            return;
        }
        payCoin = true;
        a_Correctdiagnosis?.Invoke(this);
        // A correct report pays; whether the car escapes depends only on EscapeOnDetect in the
        // unit info.
        if (ReturnEscape())
        {
            escape = true;
            a_escape?.Invoke(this, _pointIsCorrupted, _pointIsRed, indexPlace);
        }
        else
        {
            a_accept?.Invoke(this, indexPlace);
        }
    }

    public void IsMisdiagnosis(string _reason)
    {
        print("Misdiagnosis " + name + ": " + _reason);
        // Being public, this method also ends the check and clears the coin when called directly,
        // so later reports have no effect.
        endCheck = true;
        payCoin = false;
        pointsManager.DeActiveAllPoints();
        a_Misdiagnosis?.Invoke(this);
    }
    #endregion

    #region ObvirexRobot
    public void SetActiveCollider(bool _bool)
    {
        // selectByRobot follows the collider state: the whole unit is clickable only while the
        // robot is picking.
        selectByRobot = _bool;
        clickable.SetEnableCollider(_bool);
    }
    public void SetActveVehicleScanByRobbat(bool _bool)
    {
        vehicle.SetActiveScanBYRobbat(_bool);
    }
    public void DoSelectedByObvirex(Unit _selected)
    {
        // Called on each unit with the picked one; only the picked unit opens its points for the
        // robot, and the others are shown as not selected.
        if (_selected == this)
        {
            vehicle.SelectUnit();
            pointsManager.OnClickObvirexRobot();
        }
        else
        {
            vehicle.DonotSelect();
        }
    }
    //the robot's verdict is applied here, not through the point's report: UnitManager already counted the goal
    public void IsProblemed(Point _point, bool _playDialog)
    {
        // Points go off first so that no later point click can report on this unit.
        pointsManager.DeActiveAllPoints();
        if (_playDialog)
            PlayDialog(ReturnDialog(_point)?.reject);
        // Always a correct problem verdict, so the unit pays and then escapes or is accepted; it
        // does nothing if a verdict already exists.
        Diagnosis(true, true, false);
    }
    public void IsRedSituation(Point _point, bool _playDialog)
    {
        pointsManager.DeActiveAllPoints();
        if (_playDialog)
            PlayDialog(ReturnEscape() ? ReturnDialog(_point)?.escapeRedSituation : ReturnDialog(_point)?.stayRedSituation);
        Diagnosis(true, false, true);
    }
    public void IsNotProblemed()
    {
        pointsManager.DeActiveAllPoints();
        // Goes through the normal end of checking, so a point passed wrongly earlier still makes
        // this a misdiagnosis.
        CheckedAllPoints();
    }
    #endregion

    #region Patience
    private void Angry()
    {
        isAngry = true;
        a_Angry?.Invoke(this);
    }
    private void EndPatience()
    {
        a_EndPatience?.Invoke(this, Dataset_Level.ConditionType.EndPatienceUnit);
    }
    public void SetStopPatience(bool _stop)
    {
        patience.SetStopPatience(_stop);
    }
    public void FullPatience()
    {
        patience.FullPatience();
        // Refilling the bar also clears the angry flag that Angry or the patience callback set.
        isAngry = false;
    }
    public void SetActivePatience(bool _bool)
    {
        patience.SetActive(_bool);
    }
    #endregion

    #region Move
    public void HaveSpecialGuard(Action _onMove, Action _onEndMove)
    {
        a_moveSpecialGuard = _onMove;
        a_endMoveSpecialGuard = _onEndMove;
    }
    public void SetInformationOriginAndTarget(InfoOriginAndTarget _info)
    {
        infoOriginAndTarget = _info;
    }
    public void Leave(Action _onLeft)
    {
        patience.SetActive(false);
        pointsManager.DeActiveAllPoints();
        a_moveSpecialGuard?.Invoke();
        // Checked in order: escape, then a reported problem, then the normal cross speed. For
        // example, a correct report on a unit that does not escape sets reportProblem but not
        // escape, so ProblemSpeed is used.
        float _timeLeave = escape ? info.EscapeSpeed : reportProblem ? info.ProblemSpeed : info.crossSpeed;
        move.SetInformationForAutoMoveByLerp(infoOriginAndTarget._startPos, infoOriginAndTarget._targetPos, _timeLeave, () =>
        {
            a_endMoveSpecialGuard?.Invoke();
            // Clears the guard callbacks so the next car on this instance does not run them.
            a_moveSpecialGuard = a_endMoveSpecialGuard = null;
            // The unit is hidden and marked unused before _onLeft runs, so that callback already
            // sees it as free.
            SetActive(false);
            SetUse(false);
            _onLeft?.Invoke();
        });
        move.SetPermissionAutoMoveByLerp(true);
    }
    #endregion

    #region Dialog
    private InfoDialog ChoiceDialog(Dataset_Person _person, InfoDialog[] _dialogsMen, InfoDialog[] _dialogsWomen)
    {
        if (_person == null)
            return null;
        // Any gender other than Male uses the women's list.
        InfoDialog[] _dialogs = _person.GetTypeGender() == FaceComponentsData.TypeFaceData.Male ? _dialogsMen : _dialogsWomen;
        // An empty list gives no dialog rather than an index error.
        return _dialogs.Length > 0 ? _dialogs[UnityEngine.Random.Range(0, _dialogs.Length)] : null;
    }
    private InfoDialog ReturnDialog(Point _point)
    {
        // Only the back-seat point uses the passenger's dialogs; every other point, trunk and dog
        // included, uses the driver's.
        return _point == pointsManager.ReturnPointPersonBackSeat() ? nowDialog_Passanger : nowDialog_Driver;
    }
    private void PlayDialog(Dialogs? _dialog)
    {
        if (_dialog != null)
            SoundController.Instance.PlayDialog((int)_dialog.Value);
    }
    public void PlayHiDialog(bool _driver)
    {
        PlayDialog((_driver ? nowDialog_Driver : nowDialog_Passanger)?.hi);
    }
    public void PlayAngryAndLeft(InfoDialog _dialog)
    {
        // The dialog is passed in rather than taken from this unit; a null argument throws here.
        PlayDialog(_dialog.angryAndLeft);
    }
    #endregion

    #region Return
    public bool IsUse() => isUse;
    public int ReturnIndexPlace() => indexPlace;
    public Vector3 ReturnPos() => transform.position;
    public Vector3 ReturnPosForVitualReward() => trVitualReward.position;
    public PointsManager ReturnPointManager() => pointsManager;
    public PointsManager.InformationPoints ReturnInfoPoints() => infoPoints;
    public PointsManager.InformationSpecialPoints ReturnInfoSpecialPoints() => infoSpecialPoints;
    public int ReturnCountAllObjective() => dataUnit.Objectives.Count;
    public bool ReturnSelectByRobot() => selectByRobot;
    public Vehicle ReturnVehicle() => vehicle;
    public Person ReturnDriver() => driver;
    public Person ReturnPersonBackSeat() => personBackSeat;
    public DataSpriteVehicle ReturnDataSpriteVehicle() => dataSpriteVehicle;
    public bool IsVip() => isVip;
    public bool IsSelectedSpriteListFourDoors() => isFourDoors;
    public Patience ReturnPatience() => patience;
    public float ReturnResidualPatience() => patience.ReturnResidualPatience();
    public float ReturnPassPatience() => patience.ReturnPassPatienceFromT();
    public float ReturnTimePatience() => info.patience;
    public bool RetunIsAngry() => isAngry;
    public int GetValueCoin() => valueCoin;
    /// <summary>
    /// True only after a correct verdict; a misdiagnosis clears it.
    /// </summary>
    public bool PayCoinInCross() => payCoin;
    /// <summary>
    /// Escape on detection comes from the unit info given by UnitManager, not from the unit
    /// dataset.
    /// </summary>
    public bool ReturnEscape() => info.EscapeOnDetect;
    public int ReturnRank() => info.levelEscape;
    #endregion
}
