/*
 * Coordinates one police man, a gate guard and three helpers (trunk check, inquiry and dog),
 * reached through a lazily found singleton. LoadingBeforeLoadGame wires the guard's and police
 * man's events to handlers here, and LoadingBeforeEndGame removes the same handlers, so the two
 * calls must come in pairs. The police man's verdicts are raised again as this class's own events.
 * Each helper has a list of waiting points. When a helper finishes or is released from a vehicle,
 * the first waiting point is dispatched through EventManager and removed; if none waits, the
 * helper returns to its start position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoliderManager : MonoBehaviour
{
    /// <summary>
    /// Waiting points, one list per helper, consumed from index 0. The Add methods below append
    /// only to an empty list, so through them each list holds at most one point.
    /// </summary>
    public List<Point> listPointForSoldierCheckTrunk = new List<Point>();
    public List<Point> listPointForSoldierInquire = new List<Point>();
    public List<Point> listPointForSoldierDog = new List<Point>();

    private static SoliderManager _refrence;

    [SerializeField] private PoliceMan m_policeMan;
    [SerializeField] private GuardSoldier m_GuardSoldier;
    [SerializeField] private Solider solider_checkTrunk, solider_inquire, m_Dog;

    /// <summary>
    /// Returns the cached instance, or searches the scene while none is cached; Awake overwrites
    /// the cache with the awakened object.
    /// </summary>
    public static SoliderManager Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<SoliderManager>();
            }
            return _refrence;
        }
    }

    /// <summary>
    /// These fire only after LoadingBeforeLoadGame has subscribed the Review handlers to the police
    /// man's matching events.
    /// </summary>
    public event Action<ShowInformation.TypeShowInformation> a_correctDiagnosis;
    public event Action<Unit, ShowInformation.TypeShowInformation> a_correctDiagnosisRedSituation;
    public event Action<Dataset_Level.ConditionType, Unit, Point> a_MistakePoliceMan;
    public event Action<Dataset_Level.ConditionType, Point> a_DonotDiagnosisRedSituationPoliceMan;

    private void Awake()
    {
        _refrence = this;
    }

    /// <summary>
    /// Each subscription here is mirrored by an unsubscription in LoadingBeforeEndGame. Calling
    /// this twice without that would make each handler run twice per event.
    /// </summary>
    public void LoadingBeforeLoadGame()
    {
        m_GuardSoldier.a_openGate += OpenGate;
        m_GuardSoldier.a_sleep += SleepGateSoldier;

        m_policeMan.a_MistakeToDiagnosis += MistakeToDiagnosis;
        m_policeMan.a_DonotDiagnosisRedSituation += DonotDiagnosisIsRedSituation;
        m_policeMan.a_CorrectDiagnosis += CorrectDiagnosis;
        m_policeMan.a_CorrectDiagnosisRedSituation += CorrectDiagnosisRedSituation;

        solider_checkTrunk.LoadingBeforeLoadGame();
        solider_inquire.LoadingBeforeLoadGame();
        m_Dog.LoadingBeforeLoadGame();
    }

    public void LoadingBeforeStartGame_Main()
    {
    }

    public void LoadingBeforeStartGame()
    {
        m_policeMan.LoadingBeforeStartGame();
        solider_checkTrunk.LoadingBeforeStartGame();
        solider_inquire.LoadingBeforeStartGame();
        m_Dog.LoadingBeforeStartGame();
        m_GuardSoldier.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        m_GuardSoldier.a_openGate -= OpenGate;
        m_GuardSoldier.a_sleep -= SleepGateSoldier;

        m_policeMan.a_MistakeToDiagnosis -= MistakeToDiagnosis;
        m_policeMan.a_DonotDiagnosisRedSituation -= DonotDiagnosisIsRedSituation;
        m_policeMan.a_CorrectDiagnosis -= CorrectDiagnosis;
        m_policeMan.a_CorrectDiagnosisRedSituation -= CorrectDiagnosisRedSituation;

        solider_checkTrunk.LoadingBeforeEndGame();
        solider_inquire.LoadingBeforeEndGame();
        m_Dog.LoadingBeforeEndGame();
        m_GuardSoldier.LoadingBeforeEndGame();
    }

    public void SetActiveSoldiers(bool _activeCheckTrunk, bool _activeCheckInquire, bool _activeDog)
    {
        solider_checkTrunk.SetActive(_activeCheckTrunk);
        solider_inquire.SetActive(_activeCheckInquire);
        m_Dog.SetActive(_activeDog);
    }

    /// <summary>
    /// Skins passed to SetSkinPoliceManAndSoldiers. The keeper skin is used only as the dog's
    /// second skin; every other character gets null as its second argument.
    /// </summary>
    public struct DataSkinPoliceAndSoldiers
    {
        public SpineController skinPoliceMan;
        public SpineController skinGateSoldier;
        public SpineController skinCheckTrunkSoldier;
        public SpineController skinInquireSoldier;
        public SpineController skinDog;
        public SpineController skinSoldierKeeperDog;
    }

    public void SetSkinPoliceManAndSoldiers(DataSkinPoliceAndSoldiers _dataSkins)
    {
        m_policeMan.SetSkin(_dataSkins.skinPoliceMan, null);
        m_GuardSoldier.SetSkin(_dataSkins.skinGateSoldier);
        solider_checkTrunk.SetSkin(_dataSkins.skinCheckTrunkSoldier, null);
        solider_inquire.SetSkin(_dataSkins.skinInquireSoldier, null);
        m_Dog.SetSkin(_dataSkins.skinDog, _dataSkins.skinSoldierKeeperDog);
    }

    /// <summary>
    /// Passes each city time to the matching character's LoadingBeforeStartGame_Main; the police
    /// man is not configured here.
    /// </summary>
    public void SetInformationSolidersInCity(InformationPoliceManager.InformationData_City _infoCity)
    {
        m_GuardSoldier.LoadingBeforeStartGame_Main(_infoCity.timeWakeUpGateSoldier);
        solider_checkTrunk.LoadingBeforeStartGame_Main(_infoCity.timeCheckTrunkSoldier);
        solider_inquire.LoadingBeforeStartGame_Main(_infoCity.timeCheckInquireSoldier);
        m_Dog.LoadingBeforeStartGame_Main(_infoCity.timeCheckDog);
    }

    #region police man

    public void CallPolice(Point _point, Action<bool> _a_WhenArrive, bool _playDialog)
    {
        m_policeMan.Call(_point, _a_WhenArrive, _playDialog);
    }

    public void BackToFirstPosPolice()
    {
        m_policeMan.BackToFirstPos();
    }

    public bool ReturnIsBusyPoliceMan()
    {
        return m_policeMan.IsBusy();
    }

    #endregion police man

    #region guard gate

    /// <summary>
    /// Runs through the guard's a_openGate event once subscribed, and opens the scene's gates
    /// through PlaceManager.
    /// </summary>
    public void OpenGate()
    {
        PlaceManager.Instance.OpenGates();
    }

    /// <summary>
    /// Bound to the guard's a_sleep event: when the guard sleeps, the gate is closed.
    /// </summary>
    public void SleepGateSoldier()
    {
        PlaceManager.Instance.ClosedGate();
    }

    #endregion

    public void CallSolider(Solider _solider, Point _point, Action<bool> _action, bool _playDialog)
    {
        _solider.Call(_point, _action, _playDialog);
    }

    public float ReturnTimeCheck(Solider _solider)
    {
        return _solider.ReturnTimeTask();
    }

    /// <summary>
    /// Releases every character that is busy with the given vehicle, so several can be released in
    /// one call. Each helper is stopped and switched from the task animation to the move animation.
    /// It is then handed the first waiting point of its own list, which is removed, or sent back if
    /// its list is empty. The police man instead closes the unit info page in the HUD and goes
    /// straight back.
    /// </summary>
    public void DonotWork(Unit _vehicle)
    {
        if (solider_checkTrunk.IsBusy() && solider_checkTrunk.ReturnVehicle() == _vehicle)
        {
            solider_checkTrunk.DoNotWork();
            solider_checkTrunk.DeactiveAnimationTaskAndActiveMove();
            if (listPointForSoldierCheckTrunk.Count > 0)
            {
                EventManager.Instance.ClickUp_PointTrunk(listPointForSoldierCheckTrunk[0]);
                listPointForSoldierCheckTrunk.RemoveAt(0);
            }
            else
            {
                solider_checkTrunk.BackToFirstPos();
            }
        }

        if (solider_inquire.IsBusy() && solider_inquire.ReturnVehicle() == _vehicle)
        {
            solider_inquire.DoNotWork();
            solider_inquire.DeactiveAnimationTaskAndActiveMove();

            if (listPointForSoldierInquire.Count > 0)
            {
                EventManager.Instance.ClickUp_PointInquire(listPointForSoldierInquire[0]);
                listPointForSoldierInquire.RemoveAt(0);
            }
            else
                solider_inquire.BackToFirstPos();
        }

        if (m_Dog.IsBusy() && m_Dog.ReturnVehicle() == _vehicle)
        {
            m_Dog.DoNotWork();
            m_Dog.DeactiveAnimationTaskAndActiveMove();
            if (listPointForSoldierDog.Count > 0)
            {
                EventManager.Instance.ClickUp_PointDog(listPointForSoldierDog[0]);
                listPointForSoldierDog.RemoveAt(0);
            }
            else
            {
                m_Dog.BackToFirstPos();
            }
        }

        if (m_policeMan.IsBusy() && m_policeMan.ReturnVehicle() == _vehicle)
        {
            Ui.Instance.DeActivePageInfoUnitsInHud();
            m_policeMan.DoNotWork();
            m_policeMan.BackToFirstPos();
        }
    }

    /// <summary>
    /// True when some other character is busy on the unit. The given soldier is skipped in the
    /// helper checks, but the police man is always checked. For example, with only the dog busy on
    /// the unit, passing the dog gives false and passing the trunk soldier gives true.
    /// </summary>
    public bool ExistSoldiersInUnit(Unit _unit, Solider _soldier)
    {
        if (_soldier != solider_checkTrunk && solider_checkTrunk.IsBusy() &&
            solider_checkTrunk.ReturnVehicle() == _unit) return true;
        if (_soldier != solider_inquire && solider_inquire.IsBusy() && solider_inquire.ReturnVehicle() == _unit)
            return true;
        if (_soldier != m_Dog && m_Dog.IsBusy() && m_Dog.ReturnVehicle() == _unit) return true;
        if (m_policeMan.IsBusy() && m_policeMan.ReturnVehicle() == _unit) return true;

        return false;
    }

    #region guard gate

    public bool IsAwakeGuardSolider()
    {
        return m_GuardSoldier.IsAwake();
    }

    public void CallGuardSolider()
    {
        m_GuardSoldier.OpenDoor();
    }

    public void DeActiveExclamationMarkGateSoldier()
    {
        m_GuardSoldier.DeActiveExclamationMark();
    }

    #endregion

    #region keeper dog

    public void SetInformationDog(float _timeSearch)
    {
    }

    /// <summary>
    /// Stores the point only when nothing waits; a point that arrives while one is queued is
    /// dropped.
    /// </summary>
    public void AddListUnitCheckByDog(Point _point)
    {
        if (listPointForSoldierDog.Count <= 0)
            listPointForSoldierDog.Add(_point);
    }

    #endregion

    #region check trunk

    public void SetInformationCheckTrunk(float _timeSearch)
    {
    }

    /// <summary>
    /// Same at-most-one rule as the dog list.
    /// </summary>
    public void AddListUnitCheckBySoldierCheckTrunk(Point _point)
    {
        if (listPointForSoldierCheckTrunk.Count <= 0)
            listPointForSoldierCheckTrunk.Add(_point);
    }

    #endregion

    #region inquiry

    public void SetInformationInquireSoldier(float _timeSearch)
    {
    }

    /// <summary>
    /// Same at-most-one rule as the dog list.
    /// </summary>
    public void AddListUnitCheckBySoldierInquire(Point _point)
    {
        if (listPointForSoldierInquire.Count <= 0)
            listPointForSoldierInquire.Add(_point);
    }

    #endregion

    /// <summary>
    /// When the soldier is busy, this starts its exclamation coroutine on this component before
    /// returning the flag. A busy query therefore also shows the visual cue.
    /// </summary>
    public bool IsBusySolider(Solider _solider)
    {
        if (_solider.IsBusy())
        {
            StartCoroutine(_solider.ActiveMinuteExclamationMark());
        }

        return _solider.IsBusy();
    }

    public Vector3 ReturnPosSoldier(Solider _solider)
    {
        return _solider.ReturnPos();
    }

    /// <summary>
    /// The last argument to EndTask is true when no other character is still busy on the unit.
    /// ExistSoldiersInUnit is evaluated twice, once for the log line.
    /// </summary>
    public void EndTaskSolider(Unit _unit, Solider _solider, bool _busy, bool _doneTask, bool _isCorrupted)
    {
        print("ExistSoldiersInUnit ===" + ExistSoldiersInUnit(_unit, _solider));
        _solider.EndTask(_busy, _doneTask, _isCorrupted, !ExistSoldiersInUnit(_unit, _solider));
    }

    /// <summary>
    /// Switches to the move animation first. It then dispatches the next waiting point of this
    /// soldier's type or, if none waits, sends the soldier back.
    /// </summary>
    public void BackToFirstPosSolider(Solider _solider)
    {
        _solider.DeactiveAnimationTaskAndActiveMove();
        if (!CheckListSoliders(_solider))
        {
            _solider.BackToFirstPos();
        }
    }

    /// <summary>
    /// Chooses the list by the soldier's type. A type other than inquiry, checkTrunk or Dog returns
    /// false and touches no list. A true result means the first point was dispatched through
    /// EventManager and removed.
    /// </summary>
    public bool CheckListSoliders(Solider _solider)
    {
        bool returnValue = false;

        if (_solider.ReturnTypeSoldier() == TypeSoldiers.inquiry)
        {
            if (listPointForSoldierInquire.Count > 0)
            {
                returnValue = true;
                EventManager.Instance.ClickUp_PointInquire(listPointForSoldierInquire[0]);
                listPointForSoldierInquire.RemoveAt(0);
            }
        }
        else if (_solider.ReturnTypeSoldier() == TypeSoldiers.checkTrunk)
        {
            if (listPointForSoldierCheckTrunk.Count > 0)
            {
                returnValue = true;
                EventManager.Instance.ClickUp_PointTrunk(listPointForSoldierCheckTrunk[0]);
                listPointForSoldierCheckTrunk.RemoveAt(0);
            }
        }
        else if (_solider.ReturnTypeSoldier() == TypeSoldiers.Dog && listPointForSoldierDog.Count > 0)
        {
            returnValue = true;
            EventManager.Instance.ClickUp_PointDog(listPointForSoldierDog[0]);
            listPointForSoldierDog.RemoveAt(0);
        }

        return returnValue;
    }

    public void DoNullPointSolider(Solider _solider)
    {
        _solider.DoNullCheckPoint();
    }

    public void DoNullPointPoliceMan()
    {
        m_policeMan.DoNullCheckPoint();
    }

    public void ReportConfirmationPoliceMan(Point _point, ShowInformation.TypeShowInformation _typeShow,
        bool _playDialog)
    {
        m_policeMan.Confirmation(_point, _typeShow, _playDialog);
    }

    public void ReportRedSituationPoliceMan(Point _point, ShowInformation.TypeShowInformation _typeShow,
        bool _playDialog)
    {
        m_policeMan.RedSituation(_point, _typeShow, _playDialog);
    }

    public void ReportTroubledPoliceMan(Point _point, ShowInformation.TypeShowInformation _typeShow, bool _playDialog)
    {
        m_policeMan.Troubled(_point, _typeShow, _playDialog);
    }

    #region Review

    /// <summary>
    /// Forwards the police man's event; nothing happens when no listener is attached. The three
    /// handlers below work the same way.
    /// </summary>
    public void MistakeToDiagnosis(Dataset_Level.ConditionType _condition, Unit _unit, Point _point)
    {
        if (a_MistakePoliceMan != null)
        {
            a_MistakePoliceMan(_condition, _unit, _point);
        }
    }

    public void DonotDiagnosisIsRedSituation(Dataset_Level.ConditionType _condition, Point _point)
    {
        if (a_DonotDiagnosisRedSituationPoliceMan != null)
        {
            a_DonotDiagnosisRedSituationPoliceMan(_condition, _point);
        }
    }

    public void CorrectDiagnosis(ShowInformation.TypeShowInformation _typeShow)
    {
        if (a_correctDiagnosis != null)
        {
            a_correctDiagnosis(_typeShow);
        }
    }

    public void CorrectDiagnosisRedSituation(Unit _unit, ShowInformation.TypeShowInformation _typeShow)
    {
        if (a_correctDiagnosisRedSituation != null)
        {
            a_correctDiagnosisRedSituation(_unit, _typeShow);
        }
    }

    #endregion Review

    #region  Boosters

    public void WakeUpGateSoldier_Booster()
    {
        m_GuardSoldier.SetAlwaysAwakeInLevel();
    }

    public void DonotDelayForCheck_Booster()
    {
    }

    #endregion

    public Solider ReturnSoliderCheckTrunk()
    {
        return solider_checkTrunk;
    }

    public Solider ReturnSoliderInquire()
    {
        return solider_inquire;
    }

    public Solider ReturnDog()
    {
        return m_Dog;
    }

    public Police PoliceMan()
    {
        return m_policeMan;
    }
}
