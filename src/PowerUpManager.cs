/*
 * Routes the in-level power-ups through one place: each button component raises an event, and the
 * matching handler here checks the player's stock in CurrencyManager, usually spends one unit,
 * reports the use for daily tasks and analytics, and then drives the unit, UI and game singletons.
 * The game calls LoadingBeforeStartGame and LoadingBeforeEndGame in pairs around a level, and
 * SetInfoLevel has to run before any use so the analytics text has a city. The ObvirexRobot flow
 * spans two calls. A click marks the robot busy and hides the other helpers, and the busy flag is
 * cleared only when the loading bar started by UseAndSetInformationObvirexRobat finishes.
 * ExtraTime, ExtraUnit and Again open an in-level purchase panel when their stock is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;


public class PowerUpManager : MonoBehaviour
{
    /// <summary>
    /// Per-power-up settings read throughout this class. currencyName is the stock that is checked
    /// and spent, value is the amount handed on to the effect, and pricesBuyInLevel and
    /// NumberPurchaseInLevel drive the in-level purchase.
    /// </summary>
    [SerializeField] private DataPowerUps dataPowerUp;
    [SerializeField] private IdentificationCardMatching_PowerUp identificationCardMatching_PowerUp;
    [SerializeField] private CarCardMatching_PoweUp carCardMatching_PowerUp;
    [SerializeField] private ExtraTime_PowerUp extraTime;
    [SerializeField] private ExtraUnit_PowerUp extraUnit;
    [SerializeField] private Again_PowerUp againPowerUp;
    /// <summary>
    /// Delay handed to the identification card power-up together with each point in
    /// SetInformationPoint_IdentificationCard.
    /// </summary>
    [SerializeField] private float timeDelayForMatchinIdentification;
    [SerializeField] private float timeDelayForMatchinCar;
    [Header("Musician")]
    [SerializeField] private Musician musician;
    [SerializeField] private MusicianPerson musicianPerson;
    [Header("Seller")]
    [SerializeField] private Seller seller;
    [SerializeField] private Seller_Person personSeller;
    [Header("ObvirexRobot")]
    [SerializeField] private ShowMagagePowerPuRobbotObvirex showMasagePowerupRobbot;
    [SerializeField] private ObvirexRobat_PowerUp obvirexRobat_PowerUp;
    /// <summary>
    /// A single shower whose black page is turned on while the robot waits for a unit and turned
    /// off once a unit is chosen. It is separate from the list below.
    /// </summary>
    [SerializeField] private Obvirex_Shower obvirex_Shower;
    /// <summary>
    /// Showers waiting on a loading bar, used first in, first out. When a bar completes,
    /// UseAndSetInformationObvirexRobat reads and removes index 0.
    /// </summary>
    [SerializeField] private List<Obvirex_Shower> obvirex_Showers = new List<Obvirex_Shower>();
    [SerializeField] private ObvirexShowerManager obvirexShowerManager;
    [SerializeField] private BuyPowerUpInLevel panelBuyPowerUpInLevel;
    [Header("DonotExitsGem")]
    [SerializeField] private Core_MassageDoNotHaveGem MassageDoNotHaveGem;
    private EnvironmentGamePlay environment;
    /// <summary>
    /// Both properties fetch the singleton on every access instead of caching it, so they follow
    /// whatever instance is current.
    /// </summary>
    private UnitManager unitManager { get { return UnitManager.Instance; } }
    private Ui ui { get { return Ui.Instance; } }
    /// <summary>
    /// Level context stored by SetInfoLevel and read only to build the analytics text in
    /// UsePowerUp.
    /// </summary>
    private DataCity nowCity;
    private MetaLevels.SectionLevels nowSectionLevel;
    private MetaLevels.SectionLevels.Level nowLevel;

    /// <summary>
    /// Raised once per power-up use, with the daily-task type for power-up uses and a count of 1.
    /// </summary>
    public event Action<DataDailyTasks.TypedailyTask, int> a_UsePowerUp;

    private void Awake()
    {
     
    }
    /// <summary>
    /// Each subscription here is undone one for one in OnDisable, so every referenced component
    /// must be assigned in the inspector. The identification card is wired in its loading methods
    /// instead.
    /// </summary>
    private void OnEnable()
    {
        obvirexRobat_PowerUp.a_OnClickDown += OnClickDownObvirexRobat;
        obvirexRobat_PowerUp.a_OnClickUp += OnClickUpObvirexRobat;
        obvirexRobat_PowerUp.a_IsConfirmationUnit += ReportConfirmation;
        obvirexRobat_PowerUp.a_IsCorruptedSituationUnit += ReportIsProblemed;
        obvirexRobat_PowerUp.a_IsRedSituationUnit += ReportRedSituation;

        carCardMatching_PowerUp.a_OnClick += OnClickCarCardMatching;
        carCardMatching_PowerUp.a_pointIsConfirmation += ReportConfirmationCarCard;
        carCardMatching_PowerUp.a_pointIsTroubled += ReportTroubledCarCard;
        carCardMatching_PowerUp.a_pointIsRedSituation += ReportIsRedSituationCarCard;

        seller.a_OnClickUp += OnClickUpSeller;

        musician.a_OnClickUp += OnClickUpMusician;


        againPowerUp.a_OnClick += OnClickAgain;
    }
    private void OnDisable()
    {
        obvirexRobat_PowerUp.a_OnClickDown -= OnClickDownObvirexRobat;
        obvirexRobat_PowerUp.a_OnClickUp -= OnClickUpObvirexRobat;

        obvirexRobat_PowerUp.a_IsConfirmationUnit -= ReportConfirmation;
        obvirexRobat_PowerUp.a_IsCorruptedSituationUnit -= ReportIsProblemed;
        obvirexRobat_PowerUp.a_IsRedSituationUnit -= ReportRedSituation;

        carCardMatching_PowerUp.a_pointIsConfirmation -= ReportConfirmationCarCard;
        carCardMatching_PowerUp.a_pointIsTroubled -= ReportTroubledCarCard;
        carCardMatching_PowerUp.a_pointIsRedSituation -= ReportIsRedSituationCarCard;
        carCardMatching_PowerUp.a_OnClick -= OnClickCarCardMatching;

        seller.a_OnClickUp -= OnClickUpSeller;

        musician.a_OnClickUp -= OnClickUpMusician;

        againPowerUp.a_OnClick -= OnClickAgain;
    }


    /// <summary>
    /// Prepares each power-up for a new level. It must be matched by one LoadingBeforeEndGame,
    /// because the identification card step adds its event handlers again every time it runs.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        LoadingBeforeStartGame_ObvirexRobat();
        LoadingBeforeStartGame_IdentificationCard();
        LoadingBeforeStartGame_CarCard();
        LoadingBeforeStartGame_Seller();
        LoadingBeforeStartGame_Musician();
        LoadingBeforeStartGame_ExtraTime();
        LoadingBeforeStartGame_ExtraUnit();
        LoadingBeforeStartGame_Again();
        LoadingBeforeStartGame_BuyPowerUp();
    }
    /// <summary>
    /// Applies the level's per-power-up enable flags.
    /// </summary>
    public void LoadingAfterSelectedLevel(MetaLevels.SectionLevels.Level _dataLevel,PowerUpsAndBoosters.DataActivePowerUp[] _dataActivePowerUps)
    {
        CheckActivePowerUps(_dataActivePowerUps);
    }
    public void LoadingBeforeEndGame()
    {
        LoadingBeforeEndGame_ObvirexRobat();
        LoadingBeforeEndGame_IdentificationCard();
        LoadingBeforeEndGame_CarCard();
        LoadingBeforeEndGame_Seller();
        LoadingBeforeEndGame_Musician();
        LoadingBeforeEndGame_ExtraTime();
        LoadingBeforeEndGame_ExtraUnit();
        LoadingBeforeEndGame_Again();
        LoadingBeforeEndGame_BuyPowerUp();
    }

    /// <summary>
    /// Must be called before the first power-up use. UsePowerUp reads nowCity.CityType without a
    /// null check, while section and level are read with null-conditionals.
    /// </summary>
    public void SetInfoLevel(DataCity _NowCity, MetaLevels.SectionLevels _nowSectionLevel, MetaLevels.SectionLevels.Level _nowLevel)
    {
        nowCity = _NowCity;
        nowSectionLevel = _nowSectionLevel;
        nowLevel = _nowLevel;
    }
    
    public void LoadingBeforeStartGame_ObvirexRobat()
    {
        obvirexRobat_PowerUp.LoadingBeforeStartGame();
        obvirexShowerManager.LoadingBeforeStartGame();
        showMasagePowerupRobbot.LoadingBeforeStartGame();
        MassageDoNotHaveGem.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndGame_ObvirexRobat()
    {
        obvirexRobat_PowerUp.LoadingBeforeEndGame();
        obvirexShowerManager.LoadingBeforeEndGame();
        showMasagePowerupRobbot.LoadingBeforeEndGame();
        MassageDoNotHaveGem.LoadingBeforeEndGame();
    }
    public void OnClickDownObvirexRobat()
    {

    }
    /// <summary>
    /// Three guards run in order: the robot must not be busy, at least one unit must be waiting at
    /// inspection, and one robot must be in stock. The busy flag set below is cleared only in the
    /// loading completion of UseAndSetInformationObvirexRobat, so any click in between stops at the
    /// first guard.
    /// </summary>
    public void OnClickUpObvirexRobat()
    {

        if (obvirexRobat_PowerUp.ReturnBusy())
        {
            return;
        }
        if (unitManager.ReturnListArriveToInspection().Count <= 0)
        {
            return;
        }
        if (!CurrencyManager.Instance.CheckCount(dataPowerUp.ObvirexRobot.currencyName, 1))
        {
            return;
        }
        obvirexRobat_PowerUp.SetBusy(true);
        showMasagePowerupRobbot.SetActive(true);
        obvirex_Shower.SetActiveBlackPage(true);
        obvirexRobat_PowerUp.ActiveObvirexRobot();

        // Musician and seller record their visibility here and hide. The SelectedUnit_ObvirexRobot
        // calls made once a unit is chosen restore it, so these two calls must come first.
        musician.OnClickObvirexRobot();
        seller.OnClickObvirexRobot();
        unitManager.ActiveObvirexRobat();
        // GameManager receives the average position of the units waiting at inspection.
        GameManager.Instance.ActiveObvirexRobot(unitManager.AveragePosUnitsArriveToInspection());
    }
    /// <summary>
    /// Second half of the robot flow, run once a unit has been picked. It reports the use, clears
    /// the waiting overlays, scans the unit, freezes its patience, restores the other helpers and
    /// starts a loading bar.
    /// </summary>
    public void UseAndSetInformationObvirexRobat(Unit _unit)
    {
        UsePowerUp("ObvirexRobot");
        showMasagePowerupRobbot.SetActive(false);
        obvirex_Shower.SetActiveBlackPage(false);
        // AddListObvirexShower is passed in as the callback through which the shower manager can
        // add to obvirex_Showers, and the loading bar below depends on that list.
        obvirexShowerManager.ActiveObvirex(_unit, AddListObvirexShower);
        obvirexRobat_PowerUp.UseAndSetInformation(dataPowerUp, _unit);
        unitManager.ReportResultScanUnitByObvirexRobot(_unit);
        _unit.SetStopPatience(true);

        musician.SelectedUnit_ObvirexRobot();
        seller.SelectedUnit_ObvirexRobot();
        obvirexRobat_PowerUp.SelectedUnit();
        GameManager.Instance.SelectUnit_ObvirexRobot();

        // The bar reads obvirex_Showers[0] now and again when it completes, so the list must hold
        // at least one shower at both times. On completion it unfreezes this unit, dismisses and
        // removes the first shower, clears the busy flag and lets the robot check again.
        ui.ActiveLoading_hud(null, dataPowerUp.ObvirexRobot.value,obvirex_Showers[0].PosLoading(), () =>
        {
            _unit.SetStopPatience(false);
            obvirex_Showers[0].DeActiveDeron();
            RemoveListObvirexShower(obvirex_Showers[0]);

            obvirexRobat_PowerUp.SetBusy(false);
            obvirexRobat_PowerUp.DoCheck();
        });
    }
    /// <summary>
    /// Robot scan results go to both GameManager and UnitManager, and only the unit manager
    /// receives the point.
    /// </summary>
    public void ReportIsProblemed(Unit _unit, Point _pointIsCorrupted)
    {
        GameManager.Instance.ReportTroubled(_unit);
        unitManager.RobatReportIsProblemed(_unit, _pointIsCorrupted);
    }
    public void ReportConfirmation(Unit _unit)
    {
        GameManager.Instance.ReportConfirmation(_unit);
        unitManager.RobatReportIsNotProblemed(_unit);
    }
    public void ReportRedSituation(Unit _unit,Point _pointIsRedSituation)
    {
        GameManager.Instance.ReportRedSituation(_unit);
        unitManager.RobatReportIsRedSituation(_unit, _pointIsRedSituation);
    }
    public void AddListObvirexShower(Obvirex_Shower _obvirex_Shower)
    {
        obvirex_Showers.Add(_obvirex_Shower);
    }
    public void RemoveListObvirexShower(Obvirex_Shower _obvirex_Shower)
    {
        obvirex_Showers.Remove(_obvirex_Shower);
    }
    /// <summary>
    /// Fires a_UsePowerUp and logs a design event. For example, a use named ObvirexRobot in section
    /// A, level 3 logs "PowerUp :ObvirexRobot: city" followed by the city type and then ":
    /// SectionA: level3".
    /// </summary>
    public void UsePowerUp(string _namePowerUp)
    {
        a_UsePowerUp?.Invoke(DataDailyTasks.TypedailyTask.UseNumberPowerUpsAndBooster,1);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("PowerUp :" + _namePowerUp + ": city"
       + nowCity.CityType + ": Section" + nowSectionLevel?.nameSection + ": level" + nowLevel?.name);
    }

    /// <summary>
    /// Unlike the other power-ups, the identification card is subscribed here rather than in
    /// OnEnable. Each call must therefore be paired with LoadingBeforeEndGame_IdentificationCard,
    /// or the handlers run more than once per event.
    /// </summary>
    public void LoadingBeforeStartGame_IdentificationCard()
    {
        identificationCardMatching_PowerUp.LoadingBeforeStartGame();
        identificationCardMatching_PowerUp.a_OnClick += OnClickIdentificationCardMatching;
        identificationCardMatching_PowerUp.a_pointIsConfirmation += ReportConfirmationIdentificationCard;
        identificationCardMatching_PowerUp.a_pointIsTroubled += ReportTroubledIdentificationCard;
        identificationCardMatching_PowerUp.a_pointIsRedSituation += ReportIsRedSituationIdentificationCard;
    }
    public void LoadingBeforeEndGame_IdentificationCard()
    {
        identificationCardMatching_PowerUp.a_OnClick -= OnClickIdentificationCardMatching;
        identificationCardMatching_PowerUp.a_pointIsConfirmation -= ReportConfirmationIdentificationCard;
        identificationCardMatching_PowerUp.a_pointIsTroubled -= ReportTroubledIdentificationCard;
        identificationCardMatching_PowerUp.a_pointIsRedSituation -= ReportIsRedSituationIdentificationCard;
        identificationCardMatching_PowerUp.LoadingBeforeEndGame();
    }
    /// <summary>
    /// With no stock the click does nothing, and unlike ExtraTime, ExtraUnit and Again, no purchase
    /// panel opens. The check runs as a coroutine on this manager, so it stops if this GameObject
    /// is deactivated.
    /// </summary>
    public void OnClickIdentificationCardMatching()
    {
        if (CurrencyManager.Instance.CheckCount(dataPowerUp.IdentityCardMatching.currencyName, 1))
        {
            UsePowerUp(dataPowerUp.IdentityCardMatching.currencyName.type.ToString());
            CurrencyManager.Instance.UseCurrency(dataPowerUp.IdentityCardMatching.currencyName, 1);
            ui.OnClickIdentificationCardMatching();
            StartCoroutine(identificationCardMatching_PowerUp.DoStudyCheckPoint());

            return;
        }
    }
    public void SetInformationPoint_IdentificationCard(Point _point)
    {
        identificationCardMatching_PowerUp.SetInformation(_point, timeDelayForMatchinIdentification);
    }
    /// <summary>
    /// Identification results update the UI and also report the unit to GameManager, whereas the
    /// car card results below only update the UI.
    /// </summary>
    public void ReportConfirmationIdentificationCard(Point _point)
    {
        ui.ConfirmationIdentificationCardUnit();
        GameManager.Instance.ReportConfirmation(_point.ReturnUnit());
    }
    public void ReportTroubledIdentificationCard(Point _point)
    {
        ui.TroubledIdentificationCardUnit();
        GameManager.Instance.ReportTroubled(_point.ReturnUnit());
    }
    public void ReportIsRedSituationIdentificationCard(Point _point)
    {
        ui.RedSituationIdentificationCardUnit();
        GameManager.Instance.ReportRedSituation(_point.ReturnUnit());
    }

    public void LoadingBeforeStartGame_CarCard()
    {
        carCardMatching_PowerUp.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndGame_CarCard()
    {
        carCardMatching_PowerUp.LoadingBeforeEndGame();
    }
    /// <summary>
    /// Follows the same stock-then-spend order as the identification card, but DoStudyCheckPoint is
    /// called directly instead of being started as a coroutine.
    /// </summary>
    public void OnClickCarCardMatching()
    {
        if (CurrencyManager.Instance.CheckCount(dataPowerUp.CarCardMatching.currencyName, 1))
        {
            UsePowerUp(dataPowerUp.CarCardMatching.currencyName.type.ToString());
            CurrencyManager.Instance.UseCurrency(dataPowerUp.CarCardMatching.currencyName, 1);
            carCardMatching_PowerUp.DoStudyCheckPoint();

            return;
        }
    }
    public void SetInformationPoint_CarCard(Point _point)
    {
        carCardMatching_PowerUp.SetInformation(_point);
    }
    public void ReportConfirmationCarCard(Point _point)
    {
        ui.ConfirmationCarCardUnit();
    }
    public void ReportTroubledCarCard(Point _point)
    {
        ui.TroubledCarCardUnit();
    }
    public void ReportIsRedSituationCarCard(Point _point)
    {
        ui.RedSituationCarCardUnit();
    }

    public void LoadingBeforeStartGame_Seller()
    {
        seller.LoadingBeforeStartGame();
        personSeller.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndGame_Seller()
    {
        seller.LoadingBeforeEndGame();
        personSeller.LoadingBeforeEndGame();
    }

    /// <summary>
    /// Blocked while any bottle from an earlier use is still pending. After that it needs one unit
    /// of stock and an impatient vehicle before anything is spent. Patience is filled at once, and
    /// again through the callback that personSeller.Go passes on with the bottle, which starts at
    /// the position of the unit chosen for the seller.
    /// </summary>
    public void OnClickUpSeller()
    {
        if (personSeller.ReturnCountListActiveBottle() >= 1)
        {
            return;
        }
        if (CurrencyManager.Instance.CheckCount(dataPowerUp.Seller.currencyName, 1))
        {
            UnitManager _unitManager = UnitManager.Instance;
            if (_unitManager.IsExistFindImpatienceVehicle())
            {
                UsePowerUp(dataPowerUp.Seller.currencyName.type.ToString());
                CurrencyManager.Instance.UseCurrency(dataPowerUp.Seller.currencyName, 1);
                UnitManager.Instance.FullPatienceImpatientVehicle();
                {
                    personSeller.Go(() =>
                   {
                       _unitManager.FullPatienceImpatientVehicle();
                   }, _unitManager.ReturnUnitUseSellerPowerUp().ReturnPos());
                }
            }
        }
    }

    public void LoadingBeforeStartGame_Musician()
    {
        musician.LoadingBeforeStartGame();
        musician.SetInformation(dataPowerUp.Musician.value);
    }
    public void LoadingBeforeEndGame_Musician()
    {
        musician.LoadingBeforeEndGame();
    }
    /// <summary>
    /// The duration comes from the musician's click event. If there is stock but no unit on the
    /// road, nothing is spent. musician.Use runs as a coroutine on this manager.
    /// </summary>
    public void OnClickUpMusician(float _timePlayMusic)
    {
        if (CurrencyManager.Instance.CheckCount(dataPowerUp.Musician.currencyName, 1))
        {
            if (UnitManager.Instance.IsExistUnitInRoad())
            {
                StartCoroutine(musician.Use());
                UsePowerUp(dataPowerUp.Musician.currencyName.type.ToString());
                CurrencyManager.Instance.UseCurrency(dataPowerUp.Musician.currencyName, 1);
                UnitManager.Instance.SetStopAndFullPatienceUnits(_timePlayMusic);
                musicianPerson.Go(_timePlayMusic);
            }
        }
    }

    /// <summary>
    /// ExtraTime's value is handed to the button at load, and OnClickExtraTime applies the same
    /// value when the power-up is used.
    /// </summary>
    public void LoadingBeforeStartGame_ExtraTime()
    {
        extraTime.LoadingBeforeStartGame();
        SetDataExtraTime(dataPowerUp.ExtraTime.value);
    }
    public void LoadingBeforeEndGame_ExtraTime()
    {
        extraTime.LoadingBeforeEndGame();
    }
    public void SetDataExtraTime(float _value)
    {
        extraTime.SetData(dataPowerUp.ExtraTime.currencyName, _value);
    }
    public void OnClickExtraTime()
    {
        if (CurrencyManager.Instance.CheckCount(dataPowerUp.ExtraTime.currencyName, 1))
        {
            UsePowerUp(dataPowerUp.ExtraTime.currencyName.type.ToString());
            // The float value is truncated for the win condition, so a value of 15.7 adds 15.
            LevelInfo.Instance.ExtraWin_PowerUp(Dataset_Level.WinType.Time, (int)dataPowerUp.ExtraTime.value);
            CurrencyManager.Instance.UseCurrency(dataPowerUp.ExtraTime.currencyName, 1);
            return;
        }
        
        // Reached only when there is no stock. It opens the purchase panel for this power-up
        // instead of applying it.
        BuyPowerUp(dataPowerUp.ExtraTime);
    }
    /// <summary>
    /// Reports whether one unit of ExtraTime is in stock, without spending it.
    /// </summary>
    public bool IsExistCountExtraTime()
    {
        if (CurrencyManager.Instance.CheckCount(dataPowerUp.ExtraTime.currencyName, 1))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public ExtraTime_PowerUp ReturnExtraTime()
    {
        return extraTime;
    }

    public void LoadingBeforeStartGame_ExtraUnit()
    {
        extraUnit.LoadingBeforeStartGame();
        SetDataExtraUnit((int)dataPowerUp.ExtraUnit.value);
    }
    public void LoadingBeforeEndGame_ExtraUnit()
    {
    }
    public void SetDataExtraUnit(int _value)
    {
        extraUnit.SetData(dataPowerUp.ExtraUnit.currencyName, _value);
    }
    public void OnClickExtraUnit()
    {
        if (CurrencyManager.Instance.CheckCount(dataPowerUp.ExtraUnit.currencyName, 1))
        {
            UsePowerUp(dataPowerUp.ExtraUnit.currencyName.type.ToString());
            LevelInfo.Instance.ExtraWin_PowerUp(Dataset_Level.WinType.UnitPass, (int)dataPowerUp.ExtraUnit.value);
            CurrencyManager.Instance.UseCurrency(dataPowerUp.ExtraUnit.currencyName, 1);
            return;
        }

        BuyPowerUp(dataPowerUp.ExtraUnit);        
    }
    public bool IsExistCountExtraUnit()
    {
        if (CurrencyManager.Instance.CheckCount(dataPowerUp.ExtraUnit.currencyName, 1))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public ExtraUnit_PowerUp ReturnExtraUnit()
    {
        return extraUnit;
    }

    public void LoadingBeforeStartGame_Again()
    {
        againPowerUp.LoadingBeforeStartGame();
        SetDataAgain();
    }
    public void LoadingBeforeEndGame_Again()
    {
        againPowerUp.LoadingBeforeEndGame();
    }
    /// <summary>
    /// The button receives the truncated value, while OnClickAgain stops units for the untruncated
    /// float. A value of 7.5 therefore gives 7 here and 7.5 there.
    /// </summary>
    public void SetDataAgain()
    {
        againPowerUp.SetData(dataPowerUp.again.currencyName, (int)dataPowerUp.again.value);
    }
    /// <summary>
    /// With stock, it resets the Again button, spends one unit and calls
    /// SetStopAndFullPatienceUnits with again.value. Without stock, it opens the purchase panel.
    /// </summary>
    public void OnClickAgain()
    {
        if (CurrencyManager.Instance.CheckCount(dataPowerUp.again.currencyName, 1))
        {
            UsePowerUp(dataPowerUp.again.currencyName.type.ToString());
            againPowerUp.UsePowerUp();
            CurrencyManager.Instance.UseCurrency(dataPowerUp.again.currencyName, 1);
            UnitManager.Instance.SetStopAndFullPatienceUnits(dataPowerUp.again.value);
            return;
        }
        BuyPowerUp(dataPowerUp.again);
    }
    public bool IsExistCountAgainPowerUp()
    {
        if (CurrencyManager.Instance.CheckCount(dataPowerUp.again.currencyName, 1))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public Again_PowerUp ReturnAgainPowerUp()
    {
        return againPowerUp;
    }
    /// <summary>
    /// Walks the array from last to first, so when a type appears twice the earlier entry is
    /// applied last and wins. For example, [CarCard on, CarCard off] leaves the car card on. Types
    /// with no branch below are ignored, and a null array throws.
    /// </summary>
    public void CheckActivePowerUps(PowerUpsAndBoosters.DataActivePowerUp[] _dataActivePowerUps)
    {
        for (int i = _dataActivePowerUps.Length - 1; i >= 0; i--)
        {
            if (_dataActivePowerUps[i].typePowerUp == TypePowerUp.CarCard)
            {
                carCardMatching_PowerUp.SetActive(_dataActivePowerUps[i].isActive);
                continue;
            }
            if (_dataActivePowerUps[i].typePowerUp == TypePowerUp.ObvirexRobot)
            {
                obvirexRobat_PowerUp.SetActive(_dataActivePowerUps[i].isActive);
                continue;
            }
            if (_dataActivePowerUps[i].typePowerUp == TypePowerUp.ExtraTime)
            {
                extraTime.SetActive(_dataActivePowerUps[i].isActive);
                continue;
            }
            if (_dataActivePowerUps[i].typePowerUp == TypePowerUp.ExtraUnit)
            {
                extraUnit.SetActive(_dataActivePowerUps[i].isActive);
                continue;
            }
            if (_dataActivePowerUps[i].typePowerUp == TypePowerUp.IdentityCard)
            {
                identificationCardMatching_PowerUp.SetActive(_dataActivePowerUps[i].isActive);
                continue;
            }
            if (_dataActivePowerUps[i].typePowerUp == TypePowerUp.Musician)
            {
                musician.SetActive(_dataActivePowerUps[i].isActive);
                continue;
            }
            if (_dataActivePowerUps[i].typePowerUp == TypePowerUp.Seller)
            {
                seller.SetActive(_dataActivePowerUps[i].isActive);
                continue;
            }
        }
    }

    public void DeActiveAllPowerUps()
    {

    }

    public void LoadingBeforeStartGame_BuyPowerUp()
    {
        panelBuyPowerUpInLevel.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndGame_BuyPowerUp()
    {
        panelBuyPowerUpInLevel.LoadingBeforeEndGame();
    }
    /// <summary>
    /// The panel calls back with the DataPowerUp it was given when the player pays, and with no
    /// argument when the player exits.
    /// </summary>
    public void BuyPowerUp(DataPowerUps.DataPowerUp _dataPowerUp)
    {
        panelBuyPowerUpInLevel.SetInfo(_dataPowerUp,OnClickPayCurrencyInPanelBuyPowerUp,OnClickExitInPanelBuyPowerUp);
    }
    public void OnClickExitInPanelBuyPowerUp()
    {

    }
    /// <summary>
    /// Requires the in-level price to be affordable, then adds NumberPurchaseInLevel units of the
    /// power-up before deducting the price and closing the panel. Buying only restocks, so the
    /// power-up is applied only on a later click. When the price is not affordable, the panel stays
    /// open while the no-gem message and the gem store are shown.
    /// </summary>
    public void OnClickPayCurrencyInPanelBuyPowerUp(DataPowerUps.DataPowerUp _dataPowerUp)
    {
        if (CurrencyManager.Instance.CheckCount(_dataPowerUp.pricesBuyInLevel, true))
        {
            CurrencyManager.Instance.AddCurrency(_dataPowerUp.currencyName, _dataPowerUp.NumberPurchaseInLevel);
            CurrencyManager.Instance.UseCurrency(_dataPowerUp.pricesBuyInLevel);
            panelBuyPowerUpInLevel.SetActive(false);
            return;
        }
        MassageDoNotHaveGem.SetActive(true);        
        GameManager.Instance.SetActiveStoreGem(true);      
    }
}
