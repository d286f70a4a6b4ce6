/*
 * Drives the four booster buttons of the menu. Each booster view gets its data from the
 * DataBoosters singleton and is reset through its LoadingBeforeStartGame/LoadingBeforeEndGame
 * pair, and its click is routed here. A successful click spends one unit of that booster's
 * currency through CurrencyManager, reports the use to daily tasks and analytics through
 * UseBooster, and raises a per-booster event carrying the clicked view. Without enough currency it
 * raises a_DonotHaveCurrency instead. Per-booster flags allow one purchase each until
 * LoadingBeforeStartGame clears them, and CheckActiveBoosters applies the level's active flags and
 * shows the title only while at least one booster is active.
 */
using UnityEngine;

public class BoosterManager_Ui_Menu : MonoBehaviour
{
    [SerializeField] private KeepingGateSoldierAwake_Booster keepingGateSoldierAwake = default;
    [SerializeField] private closedRoad_Booster closedRoad = default;
    [SerializeField] private SpecialInspection_Booster specialInspection = default;
    [SerializeField] private GiveMoreCoins_Booster giveMoreCoins = default;

    [SerializeField] private GameObject objTitle;


    /// <summary>
    /// Each flag blocks further purchases of its booster after a successful click. All four are
    /// cleared only at the end of LoadingBeforeStartGame. A failed currency check leaves the flag
    /// false, so a later click can still succeed.
    /// </summary>
    private bool clickedKeepingGateSoldierBooster;
    private bool clickedClosedRoad;
    private bool clickedSpecialInspection;
    private bool clickedGiveMoreCoin;

    /// <summary>
    /// Raised once per successful purchase, always with the UseNumberPowerUpsAndBooster task type
    /// and a count of 1, whichever booster was bought.
    /// </summary>
    public event System.Action<DataDailyTasks.TypedailyTask, int> a_UseBooster;
    public event System.Action<Booster> a_OnClickKeepingGateSoldierBooster;
    public event System.Action<Booster> a_OnClickClosedRoad;
    public event System.Action<Booster> a_OnClickSpecialInspection;
    public event System.Action<Booster> a_OnClickGiveMoreCoin;
    public event System.Action a_DonotHaveCurrency;

    /// <summary>
    /// Level context stored by SetInfoLevel and read only when UseBooster builds the analytics
    /// event text.
    /// </summary>
    private DataCity nowCity;
    private MetaLevels.SectionLevels nowSectionLevel;
    private MetaLevels.SectionLevels.Level nowLevel;

    /// <summary>
    /// Reads the singleton on every access instead of caching it, so booster data always comes from
    /// the current DataBoosters instance.
    /// </summary>
    private DataBoosters dataBoosters
    {
        get { return DataBoosters.Instance; }
    }

    private PoliceManager policeManager
    {
        get { return PoliceManager.Instance; }
    }

    private void Awake()
    {

    }

    /// <summary>
    /// These subscriptions are paired with the removals in OnDisable. A disabled menu therefore
    /// gets no booster clicks, and enabling it again does not attach the handlers twice.
    /// </summary>
    private void OnEnable()
    {
        keepingGateSoldierAwake.a_OnClick += OnClickKeepingGateSoldierAwake;
        closedRoad.a_OnClick += OnClickAutoPoliceCar_Booster;
        specialInspection.a_OnClick += OnClickSpecialInspection_Booster;
        giveMoreCoins.a_OnClick += OnClickGiveMoreCoin_Booster;
    }

    private void OnDisable()
    {
        keepingGateSoldierAwake.a_OnClick -= OnClickKeepingGateSoldierAwake;
        closedRoad.a_OnClick -= OnClickAutoPoliceCar_Booster;
        specialInspection.a_OnClick -= OnClickSpecialInspection_Booster;
        giveMoreCoins.a_OnClick -= OnClickGiveMoreCoin_Booster;
    }

    public void LoadingBeforeStartGame()
    {
        LoadingBeforeStartGame_KeepingGateSoldierAwake();
        LoadingBeforeStartGame_ClosedRoad();
        LoadingBeforeStartGame_GiveMoreCoin();
        LoadingBeforeStartGame_SpecialInspection();

        // Clearing the flags after the views are reloaded allows one new purchase of every booster
        // for the coming session.
        clickedClosedRoad=clickedKeepingGateSoldierBooster= clickedSpecialInspection= clickedGiveMoreCoin =false;
    }

    public void LoadingAfterSelectLevel(MetaLevels.SectionLevels.Level _dataLevel, PowerUpsAndBoosters.DataActiveBooster[] _dataActiveBoosters)
    {

        CheckActiveBoosters(_dataActiveBoosters);
    }

    public void LoadingBeforeEndGame()
    {
        LoadingBeforeEndGame_KeepingGateSoldierAwake();
        LoadingBeforeEndGame_ClosedRoad();
        LoadingBeforeEndGame_GiveMoreCoin();
        LoadingBeforeEndGame_SpecialInspection();

    }

    /// <summary>
    /// UseBooster reads nowCity without a null check. nowSectionLevel and nowLevel go through ?.,
    /// so a null one only leaves its part of the analytics text empty.
    /// </summary>
    public void SetInfoLevel(DataCity _nowCity, MetaLevels.SectionLevels _nowSectionLevel, MetaLevels.SectionLevels.Level _nowLevel)
    {
        nowCity = _nowCity;
        nowSectionLevel = _nowSectionLevel;
        nowLevel = _nowLevel;
    }

    #region KeepingGateSoldierAwakeBooster
    public void LoadingBeforeStartGame_KeepingGateSoldierAwake()
    {
        // Here the data is applied before the view's own start-of-game reset. The other three
        // boosters reset first and then receive their data.
        SetInfoKeepingGateSoldierAwake(dataBoosters.KeepingGateSoldierAwake);
        keepingGateSoldierAwake.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame_KeepingGateSoldierAwake()
    {
        keepingGateSoldierAwake.LoadingBeforeEndGame();
    }

    public void OnClickKeepingGateSoldierAwake()
    {
        // Once this booster has been bought in the current session, further clicks do nothing, not
        // even the no-currency event.
        if (!clickedKeepingGateSoldierBooster)
        {
            // Needs at least one unit of the booster's own currency. The flag is set before
            // anything else runs, so a second call reaching this handler returns at the guard.
            if (CurrencyManager.Instance.CheckCount(dataBoosters.KeepingGateSoldierAwake.currencyName, 1) == true)
            {
                clickedKeepingGateSoldierBooster = true;
             
                // Order: report the use, deduct one unit, then notify listeners with the booster
                // view that was clicked.
                UseBooster(dataBoosters.KeepingGateSoldierAwake.currencyName.type.ToString());

                CurrencyManager.Instance.UseCurrency(dataBoosters.KeepingGateSoldierAwake.currencyName, 1);
                if (a_OnClickKeepingGateSoldierBooster != null)
                {
                    a_OnClickKeepingGateSoldierBooster(keepingGateSoldierAwake);
                }
            }
            else
            {
                // Raised on every click while the booster is unpurchased and unaffordable. The
                // flag stays false so the player can retry.
                if (a_DonotHaveCurrency != null)
                    a_DonotHaveCurrency();
            }
        }
    }

    public void SetInfoKeepingGateSoldierAwake(DataBoosters.DataBooster _dataKeepingGateAwake)
    {
        keepingGateSoldierAwake.SetInformation(_dataKeepingGateAwake);
    }
    #endregion

    #region AutoClodedRoadBooster
    public void LoadingBeforeStartGame_ClosedRoad()
    {
        closedRoad.LoadingBeforeStartGame();
        SetInfoAutoClosedRoad(dataBoosters.ClosedRoad);
    }
    public void LoadingBeforeEndGame_ClosedRoad()
    {
        closedRoad.LoadingBeforeEndGame();
    }

    /// <summary>
    /// Wired to closedRoad's click in OnEnable. It follows the same once-per-session purchase flow
    /// as OnClickKeepingGateSoldierAwake, spending ClosedRoad's currency.
    /// </summary>
    public void OnClickAutoPoliceCar_Booster()
    {
        if (!clickedClosedRoad)
        {
            if (CurrencyManager.Instance.CheckCount(dataBoosters.ClosedRoad.currencyName, 1) == true)
            {
                clickedClosedRoad = true;
                UseBooster(dataBoosters.ClosedRoad.currencyName.type.ToString());

                CurrencyManager.Instance.UseCurrency(dataBoosters.ClosedRoad.currencyName, 1);
                
                if (a_OnClickClosedRoad != null)
                    a_OnClickClosedRoad(closedRoad);
                
            }
            else
            {
                if (a_DonotHaveCurrency != null)
                    a_DonotHaveCurrency();
            }
        }
    }

    public void SetInfoAutoClosedRoad(DataBoosters.DataBooster _dataAutoPoliceCar)
    {
        closedRoad.SetInformation(_dataAutoPoliceCar);
    }
    #endregion

    #region SpecialInspectionBooster
    public void LoadingBeforeStartGame_SpecialInspection()
    {
        specialInspection.LoadingBeforeStartGame();
        SetInformationSpecialInspection(dataBoosters.SpecialInspection);
    }
    public void LoadingBeforeEndGame_SpecialInspection()
    {
        specialInspection.LoadingBeforeEndGame();
    }
    /// <summary>
    /// Same purchase flow, spending one unit of SpecialInspection's currency and passing the
    /// specialInspection view to listeners.
    /// </summary>
    public void OnClickSpecialInspection_Booster()
    {
        if (!clickedSpecialInspection)
        {
            if (CurrencyManager.Instance.CheckCount(dataBoosters.SpecialInspection.currencyName, 1) == true)
            {
                clickedSpecialInspection = true;
                
                UseBooster(dataBoosters.SpecialInspection.currencyName.type.ToString());

                CurrencyManager.Instance.UseCurrency(dataBoosters.SpecialInspection.currencyName, 1);

                if (a_OnClickSpecialInspection != null)
                {
                    a_OnClickSpecialInspection(specialInspection);
                }

            }
            else
            {
                if (a_DonotHaveCurrency != null)
                    a_DonotHaveCurrency();
            }
        }
    }
    public void SetInformationSpecialInspection(DataBoosters.DataBooster _dataSpecialInspection)
    {
        specialInspection.SetInformation(_dataSpecialInspection);

    }
    #endregion

    #region GiveMoreCoinBooster
    public void LoadingBeforeStartGame_GiveMoreCoin()
    {
        giveMoreCoins.LoadingBeforeStartGame();
        SetInformation_GiveMoreCoin(dataBoosters.MoreCoin);

    }
    public void LoadingBeforeEndGame_GiveMoreCoin()
    {
        giveMoreCoins.LoadingBeforeEndGame();
    }
    public void SetInformation_GiveMoreCoin(DataBoosters.DataBooster _dataMoreCoin)
    {
        giveMoreCoins.SetInformation(_dataMoreCoin);
    }
    /// <summary>
    /// Same purchase flow, except that the data entry is MoreCoin while the view passed to
    /// listeners is giveMoreCoins.
    /// </summary>
    public void OnClickGiveMoreCoin_Booster()
    {
        if (!clickedGiveMoreCoin)
        {
            if (CurrencyManager.Instance.CheckCount(dataBoosters.MoreCoin.currencyName, 1) == true)
            {
                clickedGiveMoreCoin = true;
                
                UseBooster(dataBoosters.MoreCoin.currencyName.type.ToString());

                CurrencyManager.Instance.UseCurrency(dataBoosters.MoreCoin.currencyName, 1);
                if (a_OnClickGiveMoreCoin!=null)
                {
                    a_OnClickGiveMoreCoin(giveMoreCoins);
                }
            }
            else
            {
                if (a_DonotHaveCurrency != null)
                    a_DonotHaveCurrency();
            }
        }
    }
    #endregion

    #region HavePowerUpsAndBoosters
    /// <summary>
    /// Walks the array from last to first, so if one type appears twice the lower-index entry is
    /// applied last and wins. For example, [ClosedRoad active, ClosedRoad inactive] leaves
    /// closedRoad active. Types other than the four handled are ignored, and an empty array changes
    /// no view before the title is recomputed.
    /// </summary>
    public void CheckActiveBoosters(PowerUpsAndBoosters.DataActiveBooster[] _dataBoosters)
    {
        for (int i = _dataBoosters.Length - 1; i >= 0; i--)
        {
            if (_dataBoosters[i].typeBooster == TypeBooster.ClosedRoad)
                closedRoad.SetActive(_dataBoosters[i].isActive);

            else if (_dataBoosters[i].typeBooster == TypeBooster.KeepingGateSoldierAwake)
                keepingGateSoldierAwake.SetActive(_dataBoosters[i].isActive);

            else if (_dataBoosters[i].typeBooster == TypeBooster.MoreCoin)
                giveMoreCoins.SetActive(_dataBoosters[i].isActive);

            else if (_dataBoosters[i].typeBooster == TypeBooster.SpecialInspection)
                specialInspection.SetActive(_dataBoosters[i].isActive);
        }

        CheckActiveTitle();
    }
    #endregion

    /// <summary>
    /// The name appears only in the analytics text; the daily-task event carries no booster
    /// identity. Example: with a null section the text reads "Booster :&lt;name&gt;:
    /// city&lt;CityType&gt;: Section: level&lt;level name&gt;".
    /// </summary>
    public void UseBooster(string _nameBooster)
    {
        if (a_UseBooster != null)
            a_UseBooster(DataDailyTasks.TypedailyTask.UseNumberPowerUpsAndBooster, 1);

        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Booster :"+ _nameBooster + ": city" + nowCity.CityType+": Section"+ nowSectionLevel?.nameSection + ": level"+nowLevel?.name);
    }

    /// <summary>
    /// Hides the title first, then shows it as soon as any of the four views reports active. The
    /// early returns only skip checks once the answer is known, so the check order does not change
    /// the result.
    /// </summary>
    public void CheckActiveTitle()
    {
        SetActiveTitle(false);

        if (closedRoad.ReturnIsActive() == true)
        {
            SetActiveTitle(true);
            return;
        }

        if (keepingGateSoldierAwake.ReturnIsActive() == true)
        {
            SetActiveTitle(true);
            return;
        }

        if (giveMoreCoins.ReturnIsActive() == true)
        {
            SetActiveTitle(true);
            return;
        }

        if (specialInspection.ReturnIsActive() == true)
        {
            SetActiveTitle(true);
            return;
        }
    }

    public void SetActiveTitle(bool _bool)
    {
        objTitle.SetActive(_bool);
    }
}
