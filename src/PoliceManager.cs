/*
 * Coordinates the police side of a level: the soldier manager, police car, computer screen and
 * special guard manager report through events, and this class turns those reports into coin
 * payments, achievements and daily tasks. It follows one escaping unit at a time in unitEscape and
 * its two report flags. OnClickPoliceCar or PoliceCarAuto captures the unit, starts the car with
 * EndTaskPoliceCar as its callback and stores the expected reward in _payCoin; EndTaskPoliceCar
 * pays it when the car reports back. LoadingBeforeLoadGame subscribes the events that
 * LoadingBeforeEndGame removes, and LoadingBeforeLoadCity must run before anything that reads
 * dataCity.
 */
using UnityEngine;
using Newtonsoft.Json;

public class PoliceManager : MonoBehaviour
{
    private static PoliceManager _refrence;

    /// <summary>
    /// Returns the cached instance and searches the scene only while none is cached; Awake replaces
    /// the cache with the object that is waking.
    /// </summary>
    public static PoliceManager Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = GameObject.FindObjectOfType<PoliceManager>();
            }
            return _refrence;
        }
    }

    [SerializeField] private SpecialGuardManager specialGuardManager;
    [SerializeField] private Dataset_LevelUp dataset_LevelUp { get { return Dataset_LevelUp.Instance; } }
    [SerializeField] private SoliderManager soliderManager { get { return SoliderManager.Instance; } }
    [SerializeField] private PositionPolice[] positionPolices;
    [SerializeField] private InformationPoliceManager m_informationPoliceManager;
    [SerializeField] private PoliceStation m_policeStation;
    [SerializeField] private Penalty m_penalty;
    [SerializeField] private PoliceCar policeCar;
    [SerializeField] private Computer computer;
    private UnitManager unitManager { get { return UnitManager.Instance; } }
    private Unit unitEscape;
    private bool isCorruptedInUnitEscape;
    private bool isRedSituationUnitEscape;
    private DataCity dataCity;
    private bool isSpecialInspection;
    private int _payCoin;
    private void Awake()
    {
        _refrence = this;
    }


    /// <summary>
    /// The special guard events follow the component's enabled state rather than the level loading
    /// calls.
    /// </summary>
    private void OnEnable()
    {
        specialGuardManager.a_activeSpecialGuard += ActiveSpecialGuard;
        specialGuardManager.a_endTaskSpecialGuard += EndTaskSpecialGuard;
    }
    private void OnDisable()
    {
        specialGuardManager.a_activeSpecialGuard -= ActiveSpecialGuard;
        specialGuardManager.a_endTaskSpecialGuard -= EndTaskSpecialGuard;
    }
    public void LoadingBeforeLoadGame()
    {

        soliderManager.LoadingBeforeLoadGame();
        policeCar.a_OnClickUp += OnClickPoliceCar;


        soliderManager.a_MistakePoliceMan += MistakePoliceMan;
        soliderManager.a_correctDiagnosis += CorrectDiagnosis;
        soliderManager.a_correctDiagnosisRedSituation += CorrectDiagnosisRedSituation;
        soliderManager.a_DonotDiagnosisRedSituationPoliceMan += DonotDiagnosisRedSituationPoliceMan;
        computer.a_OnClickUp += OnClickUpComputer;
        policeCar.a_DonotFollowEscapeUnit += EscapedVehicle;

        m_informationPoliceManager.SetPoliceCarAndSoldierManager(policeCar, soliderManager, m_policeStation, m_penalty);
        // Special inspection is off after every call here until SetActiveIsSpecialInspection
        // switches it on.
        isSpecialInspection = false;
    }

    public void LoadingBeforeLoadCity(DataCity _dataCity)
    {
        m_informationPoliceManager.LoadingBeforeLoadCity(_dataCity);
        dataCity = _dataCity;
    }
    public void LoadingBeforeStartGame_Main()
    {
        // Reads dataCity, so LoadingBeforeLoadCity must have run first.
        SetInformation(dataCity.CityType);
    }

    public void LoadingBeforeStartGame()
    {
        soliderManager.LoadingBeforeStartGame();
        policeCar.LoadingBeforeStartGame();
        computer.LoadingBeforeStartGame();
        specialGuardManager.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        // A chase still running when the level ends is settled here from the unit's current coin
        // value, passing the unit itself, rather than through _payCoin; a unit with neither flag
        // pays nothing.
        if (unitEscape != null)
        {
            if (unitEscape.ReturnResidualPatience() > 0 && PoliceCarFollowUnit() && policeCar.CheckResult())//a catch is settled only while the car chases
            {
                if (isCorruptedInUnitEscape)
                {
                    PayCoin(unitEscape.GetValueCoin(), unitEscape);
                }
                else if (isRedSituationUnitEscape)
                {
                    PayCoin(unitEscape.GetValueCoin(), unitEscape);
                }
            }

        }

        soliderManager.LoadingBeforeEndGame();
        policeCar.LoadingBeforeEndGame();
        computer.LoadingBeforeEndGame();
        policeCar.a_OnClickUp -= OnClickPoliceCar;

        soliderManager.a_MistakePoliceMan -= MistakePoliceMan;
        soliderManager.a_correctDiagnosis -= CorrectDiagnosis;
        soliderManager.a_correctDiagnosisRedSituation -= CorrectDiagnosisRedSituation;
        soliderManager.a_DonotDiagnosisRedSituationPoliceMan -= DonotDiagnosisRedSituationPoliceMan;
        computer.a_OnClickUp -= OnClickUpComputer;
        policeCar.a_DonotFollowEscapeUnit -= EscapedVehicle;

        specialGuardManager.LoadingBeforeEndGame();
    }

    public void StartGame()
    {
        policeCar.StartGame();
    }

    public void SetInformationByLevel(Dataset_Level _level)
    {
        if (_level.Special.Count > 0)
        {
            // Only the first special entry's description reaches the computer; an empty list just
            // tells the UI there is no special unit.
            SetInformationComputer(_level.Special[0].Description);
            Ui.Instance.IsExistSpecialUnit(true);
        }
        else
        {
            Ui.Instance.IsExistSpecialUnit(false);
        }
    }

    public void SetInformation(CityType _cityType)
    {
        m_informationPoliceManager.SetInformation(_cityType, dataset_LevelUp);
        if (isSpecialInspection)
        {
            // The city array is indexed by the enum's integer value, so its order must match
            // CityType.
            m_informationPoliceManager.SetInformationSpecialInspection(dataset_LevelUp.city[(int)_cityType]);
        }
    }


    public void OnClickPoliceCar()
    {
        // Nothing happens when no unit is escaping.
        if (unitManager.ReturnEscapeCar() != null)
        {
            unitEscape = unitManager.ReturnEscapeCar();
            // The report flags are copied before EmptyEscapeUnit clears the unit manager's escape
            // slot.
            isCorruptedInUnitEscape = unitManager.ReturnPointIsCorruptedInEscapeUnit();
            isRedSituationUnitEscape = unitManager.ReturnPointIsRedSituationInEscapeUnit();

            policeCar.SetInformationEscapeVehicle(unitEscape, (EndTaskPoliceCar));

            unitManager.EmptyEscapeUnit();
            // When the unit still has patience and the car's check passes, the reward is only
            // stored here and payment waits for EndTaskPoliceCar, while the achievement and the
            // daily task count at once. Corrupted is checked first, though either flag stores the
            // same value.
            if (unitEscape.ReturnResidualPatience() > 0 && policeCar.CheckResult())
            {
                bool _addAchivment = false;
                if (isCorruptedInUnitEscape)
                {
                    _addAchivment = true;
                    _payCoin = unitEscape.GetValueCoin();
                }
                else if (isRedSituationUnitEscape)
                {
                    _addAchivment = true;
                    _payCoin = unitEscape.GetValueCoin();
                }
                if (_addAchivment)
                {
                    GameManager.Instance.AddAchivment(AchivmentsData.TypeAchivment.GetEscapeUnitByPolicaCar, 1);
                    GameManager.Instance.AddDailyTask(DataDailyTasks.TypedailyTask.GetSpecialUnit, 1);
                }


            }
        }
    }

    public void EscapeVehicle(Unit _unit, bool _pointReportIsCorrupted, bool _pointReportIsRedSituation)
    {
        if (_unit != null)
        {
            PoliceCarAuto(_unit, _pointReportIsCorrupted, _pointReportIsRedSituation);
        }
        else
        {
            // A null unit is forwarded to the car as an escape with nothing to chase.
            policeCar.EscapedUnit();
        }
    }


    public void PoliceCarAuto(Unit _unit, bool _pointReportIsCorrupted, bool _pointReportIsRedSituation)
    {
        unitEscape = _unit;
        isCorruptedInUnitEscape = _pointReportIsCorrupted;
        isRedSituationUnitEscape = _pointReportIsRedSituation;
        // The chase always starts, but the escape slot is emptied and the reward stored only when
        // the car is in auto mode.
        policeCar.EscapingUnit(_unit, (EndTaskPoliceCar));

        if (policeCar.ReturnAuto())
        {
            unitManager.EmptyEscapeUnit();
            if (unitEscape.ReturnResidualPatience() > 0 && policeCar.CheckResult())
            {
                bool _addAchivment = false;
                if (isCorruptedInUnitEscape)
                {
                    _addAchivment = true;
                    _payCoin = unitEscape.GetValueCoin();
                }
                else if (isRedSituationUnitEscape)
                {
                    _addAchivment = true;
                    _payCoin = unitEscape.GetValueCoin();
                }
                if (_addAchivment)
                {
                    GameManager.Instance.AddAchivment(AchivmentsData.TypeAchivment.GetEscapeUnitByPolicaCar, 1);
                    GameManager.Instance.AddDailyTask(DataDailyTasks.TypedailyTask.GetSpecialUnit, 1);
                }
            }
        }
    }


    public void EndTaskPoliceCar(bool _resultPoliceCar)
    {
        // Returns at once when no chase is recorded, so a second callback after settlement pays
        // nothing.
        if (unitEscape == null)
        {
            return;
        }

        // Example: a corrupted unit worth 50 stored _payCoin as 50 when the chase began; a
        // successful result with patience left pays 50 and resets _payCoin to 0. A failure or zero
        // patience pays nothing, and the unit is cleared either way.
        if (unitEscape.ReturnResidualPatience() > 0 && _resultPoliceCar)
        {
            if (isCorruptedInUnitEscape)
            {
                PayCoin(_payCoin);
                _payCoin = 0;
            }
            else if (isRedSituationUnitEscape)
            {
                PayCoin(_payCoin);
                _payCoin = 0;
            }
        }
        unitEscape = null;
    }

    public bool PoliceCarFollowUnit()
    {
        if (policeCar.ReturnUnit() != null)
        {
            return true;
        }
        return false;
    }
    public float ReturnTimeArriveToEscapeUnit()
    {
        return policeCar.ReturnTimeArriveTarget();
    }
    /// <summary>
    /// Raised when the car stops following; it ends the chase as a failure, clearing unitEscape
    /// without any payment.
    /// </summary>
    public void EscapedVehicle()
    {
        EndTaskPoliceCar(false);
    }


    public void ReportConfirmationPoliceMan(Point _point, ShowInformation.TypeShowInformation _typeShow, bool _playDialog)
    {
        soliderManager.ReportConfirmationPoliceMan(_point, _typeShow, _playDialog);
    }
    public void ReportRedSituationPoliceMan(Point _point, ShowInformation.TypeShowInformation _typeShow, bool _playDialog)
    {
        // The special guard manager hears of the red situation, with the point's unit, before the
        // soldier manager handles the report.
        specialGuardManager.OnClickRedSituation(_point, _point.ReturnUnit());
        soliderManager.ReportRedSituationPoliceMan(_point, _typeShow, _playDialog);
    }
    public void ReportTroubledPoliceMan(Point _point, ShowInformation.TypeShowInformation _typeShow, bool _playDialog)
    {
        soliderManager.ReportTroubledPoliceMan(_point, _typeShow, _playDialog);
    }



    public void MistakePoliceMan(Dataset_Level.ConditionType _condition, Unit _unit, Point _point)
    {
    }
    public void DonotDiagnosisRedSituationPoliceMan(Dataset_Level.ConditionType _condition, Point _point)
    {
    }
    public void CorrectDiagnosis(ShowInformation.TypeShowInformation _typeShow)
    {
        AchivmentsData.TypeAchivment _typeAchivment = AchivmentsData.TypeAchivment.empty;
        // Car, driver and back-seat checks map to their card achievements; any other show type
        // passes TypeAchivment.empty.
        switch (_typeShow)
        {
            case ShowInformation.TypeShowInformation.car:
                {
                    _typeAchivment = AchivmentsData.TypeAchivment.CheckCarCard;
                }
                break;
            case ShowInformation.TypeShowInformation.driver:
                {
                    _typeAchivment = AchivmentsData.TypeAchivment.CheckIdentityCard;
                }
                break;
            case ShowInformation.TypeShowInformation.personBackSeat:
                {
                    _typeAchivment = AchivmentsData.TypeAchivment.CheckPersonBackSeat;
                }
                break;
        }
        GameManager.Instance.AddAchivment(_typeAchivment, 1);
    }
    public void CorrectDiagnosisRedSituation(Unit _unit, ShowInformation.TypeShowInformation _typeShow)
    {
        GameManager.Instance.CorrectDiagnosisRedSituation();
        GameManager.Instance.AddAchivment(AchivmentsData.TypeAchivment.GetSpecialUnit, 1);
        // The daily task is added only for a unit that is not escaping; the police car paths above
        // add the same task for escaping units they catch.
        if (!_unit.escape)
        {
            GameManager.Instance.AddDailyTask(DataDailyTasks.TypedailyTask.GetSpecialUnit, 1);
        }
    }
    public void DeActiveExclamationMarkGateSoldier()
    {
        soliderManager.DeActiveExclamationMarkGateSoldier();
    }

    public void SetInformationComputer(string _string)
    {
        computer.SetInformation(_string);
        computer.SetActive(true);
    }


    public void OnClickUpComputer(string _text)
    {
        Ui.Instance.ActiveComputer(_text);
    }

    public float ReturnAddPatiencePoliceStation()
    {
        return m_policeStation.ReturnAddAmountPatience();
    }
    public float ReturnRatioPenalty()
    {
        return m_penalty.ReturnRatioCoin();
    }
    public void OnClickButtonsInformation()
    {
        soliderManager.BackToFirstPosPolice();
    }

    public void PayCoin(int _value, Unit _unit = null)
    {
        // The unit is optional: EndTaskPoliceCar passes none, while LoadingBeforeEndGame passes
        // the escaping unit.
        LevelInfo.Instance.PayCoin(_unit, _value);
    }

    public int CheckValueCoin()
    {
        // Recomputes the reward from the current unitEscape when a flag is set, which needs
        // unitEscape to be non-null; otherwise the last stored _payCoin is returned, and that is 0
        // after EndTaskPoliceCar has paid it.
        if (isCorruptedInUnitEscape)
        {
            _payCoin = unitEscape.GetValueCoin();
        }
        else if (isRedSituationUnitEscape)
        {
            _payCoin = unitEscape.GetValueCoin();
        }
        return _payCoin;
    }

    public void WakeUpGateSoldier_booster()
    {
        soliderManager.WakeUpGateSoldier_Booster();
    }
    public void ActiveAutoPoliceCar_Booster()
    {
        policeCar.ActiveAuto_Booster();
    }
    public void SetActiveIsSpecialInspection()
    {
        // Re-applies the city information at once, so dataCity must already be set.
        isSpecialInspection = true;
        SetInformation(dataCity.CityType);
    }

    #region SpecialGuard
    public void ActiveSpecialGuard()
    {
        GameManager.Instance.ActiveSpecialGuard();
    }

    public void EndTaskSpecialGuard()
    {
        GameManager.Instance.EndTaskSpecialGuard();
    }
    #endregion


    public void SetPositionPolice()
    {
        // Each police position is recalculated, last to first, against the current camera.
        for (int i = positionPolices.Length - 1; i >= 0; i--)
        {
            positionPolices[i].Set();
        }
    }
}
