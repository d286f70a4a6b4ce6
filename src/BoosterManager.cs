/*
 * Coordinates the four booster buttons. It passes start and end game setup to each button and
 * feeds each one its data from DataBoosters. On a click it spends one unit of the booster's
 * currency, then applies the effect through PoliceManager, EventManager or LevelInfo. After a
 * level is chosen, it shows or hides each button from the active-booster list and shows the title
 * only when some button is visible. Boosters picked in a menu are applied through the _Menu
 * methods, which skip the currency check. Every spend raises a_UseBooster with a daily-task type
 * and a count of one.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class BoosterManager : MonoBehaviour
{
    /// <summary>
    /// Read through the asset singleton on each access, so the values always come from the loaded
    /// DataBoosters asset.
    /// </summary>
    private DataBoosters dataBoosters { get { return DataBoosters.Instance; } }

    [SerializeField] KeepingGateSoldierAwake_Booster keepingGateSoldierAwake;
    [SerializeField] closedRoad_Booster closedRoad;
    [SerializeField] SpecialInspection_Booster specialInspection;
    [SerializeField] GiveMoreCoins_Booster giveMoreCoins;
    [SerializeField] GameObject objTitle;
    private PoliceManager policeManager { get { return PoliceManager.Instance; } }
    public event Action<DataDailyTasks.TypedailyTask, int> a_UseBooster;

    void Awake()
    {

    }

    /// <summary>
    /// The closed-road button drives the auto police car handler. Each of these four subscriptions
    /// is removed again in OnDisable.
    /// </summary>
    private void OnEnable()
    {
        keepingGateSoldierAwake.a_OnClick += OnClickKeepingGateSoldierAwake;
        closedRoad.a_OnClick += OnClickAutoPoliceCar_Booster;
        giveMoreCoins.a_OnClick += OnClickGiveMoreCoin_Booster;
        specialInspection.a_OnClick += OnClickSpecialInspection_Booster;
    }

    private void OnDisable()
    {
        giveMoreCoins.a_OnClick -= OnClickGiveMoreCoin_Booster;
        keepingGateSoldierAwake.a_OnClick -= OnClickKeepingGateSoldierAwake;
        closedRoad.a_OnClick -= OnClickAutoPoliceCar_Booster;
        specialInspection.a_OnClick -= OnClickSpecialInspection_Booster;
    }
    /// <summary>
    /// Each booster is reset for the new game and then given its data, so its SetInformation runs
    /// after its own LoadingBeforeStartGame.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        SetInformations();
        LoadingBeforeStartGame_KeepingGateSoldierAwake();
        LoadingBeforeStartGame_ClosedRoad();
        LoadingBeforeStartGame_GiveMoreCoin();
        LoadingBeforeStartGame_SpecialInspection();
    }

    public void LoadingBeforeEndGame()
    {
        LoadingBeforeEndGame_KeepingGateSoldierAwake();
        LoadingBeforeEndGame_ClosedRoad();
        LoadingBeforeEndGame_GiveMoreCoin();
        LoadingBeforeEndGame_SpecialInspection();
    }

    public void LoadingAfterSelectedLevel(MetaLevels.SectionLevels.Level _dataLevel, PowerUpsAndBoosters.DataActiveBooster[] _dataActiveBoosters)
    {
        CheckActiveBoosters(_dataActiveBoosters);
    }
    #region KeepingGateSoldierAwake

    public void LoadingBeforeStartGame_KeepingGateSoldierAwake()
    {
        keepingGateSoldierAwake.LoadingBeforeStartGame();
        SetInformation_KeepingGateSoldierAwake(dataBoosters.KeepingGateSoldierAwake);
    }

    public void LoadingBeforeEndGame_KeepingGateSoldierAwake()
    {
        keepingGateSoldierAwake.LoadingBeforeEndGame();
    }

    public void SetInformation_KeepingGateSoldierAwake(DataBoosters.DataBooster _dataKeepingGate)
    {
        keepingGateSoldierAwake.SetInformation(_dataKeepingGate);
    }

    /// <summary>
    /// Needs at least one unit of the booster's currency; with none, nothing happens and the click
    /// is ignored.
    /// </summary>
    public void OnClickKeepingGateSoldierAwake()
    {
        if (CurrencyManager.Instance.CheckCount(dataBoosters.KeepingGateSoldierAwake.currencyName, 1))
        {
            // The daily-task event is raised before the currency is spent and the effect applied.
            UseBooster();
            CurrencyManager.Instance.UseCurrency(dataBoosters.KeepingGateSoldierAwake.currencyName, 1);
            policeManager.WakeUpGateSoldier_booster();
        }
    }
    /// <summary>
    /// Applies the effect with no currency check and no daily-task event; ActiveBoosters uses it
    /// for boosters chosen before the level.
    /// </summary>
    public void OnClickKeepingGateSoldierAwake_Menu()
    {
        policeManager.WakeUpGateSoldier_booster();
    }
    #endregion

    #region AutoPoliceCar Booster

    public void LoadingBeforeStartGame_ClosedRoad()
    {
        closedRoad.LoadingBeforeStartGame();
        SetInformation_ClosedRoad(dataBoosters.ClosedRoad);
    }

    public void LoadingBeforeEndGame_ClosedRoad()
    {
        closedRoad.LoadingBeforeEndGame();
    }

    public void SetInformation_ClosedRoad(DataBoosters.DataBooster _dataClosedRoad)
    {
        closedRoad.SetInformation(_dataClosedRoad);
    }

    /// <summary>
    /// Handler for the closed-road button: the same check, spend and apply order as the gate
    /// soldier booster, ending in the auto police car.
    /// </summary>
    public void OnClickAutoPoliceCar_Booster()
    {
        if (CurrencyManager.Instance.CheckCount(dataBoosters.ClosedRoad.currencyName, 1))
        {
            UseBooster();
            CurrencyManager.Instance.UseCurrency(dataBoosters.ClosedRoad.currencyName, 1);
            policeManager.ActiveAutoPoliceCar_Booster();
        }
    }
    public void OnClickAutoPoliceCar_Menu()
    {
        policeManager.ActiveAutoPoliceCar_Booster();
    }
    #endregion

    #region SpecialInspection

    public void LoadingBeforeStartGame_SpecialInspection()
    {
        specialInspection.LoadingBeforeStartGame();
        SetInformation_SpecialInspection(dataBoosters.SpecialInspection);
    }
    public void LoadingBeforeEndGame_SpecialInspection()
    {
        specialInspection.LoadingBeforeEndGame();
    }
    public void SetInformation_SpecialInspection(DataBoosters.DataBooster _dataSpecialInspection)
    {
        specialInspection.SetInformation(_dataSpecialInspection);
    }

    /// <summary>
    /// Special inspection needs two calls, PoliceManager's flag and EventManager's activation, and
    /// the menu path makes both as well.
    /// </summary>
    public void OnClickSpecialInspection_Booster()
    {
        if (CurrencyManager.Instance.CheckCount(dataBoosters.SpecialInspection.currencyName, 1))
        {
            UseBooster();
            CurrencyManager.Instance.UseCurrency(dataBoosters.SpecialInspection.currencyName, 1);
            policeManager.SetActiveIsSpecialInspection();
            EventManager.Instance.ActiveSpecialInspection();
        }
    }
    public void OnClickSpecialInspection_Menu()
    {
        policeManager.SetActiveIsSpecialInspection();
        EventManager.Instance.ActiveSpecialInspection();
    }
    #endregion

    #region MoreCoin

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

    public void OnClickGiveMoreCoin_Booster()
    {
        // The coin amount comes from the MoreCoin data value, the only booster here whose value is
        // passed on to its effect.
        if (CurrencyManager.Instance.CheckCount(dataBoosters.MoreCoin.currencyName, 1))
        {
            UseBooster();
            CurrencyManager.Instance.UseCurrency(dataBoosters.MoreCoin.currencyName, 1);
            LevelInfo.Instance.GiveMoreCoin_Booster(dataBoosters.MoreCoin.value);
        }
    }

    public void OnClickGiveMoreCoin_Menu()
    {
        LevelInfo.Instance.GiveMoreCoin_Booster(dataBoosters.MoreCoin.value);
    }
    #endregion

    /// <summary>
    /// Reports one use of a power-up or booster for daily tasks; Ui passes it on through its own
    /// event.
    /// </summary>
    public void UseBooster()
    {
        if (a_UseBooster != null)
            a_UseBooster(DataDailyTasks.TypedailyTask.UseNumberPowerUpsAndBooster, 1);
    }

    public void SetInformations()
    {
    }

    /// <summary>
    /// Walks the array from last to first, so when two entries share a type, the lower index is
    /// applied last and wins. For example, [ClosedRoad true, ClosedRoad false] leaves the button
    /// active. Types that are not listed leave their button as it was, and an empty array only
    /// refreshes the title.
    /// </summary>
    public void CheckActiveBoosters(PowerUpsAndBoosters.DataActiveBooster[] dataActiveBoosters)
    {
        for (int i = dataActiveBoosters.Length - 1; i >= 0; i--)
        {
            if (dataActiveBoosters[i].typeBooster == TypeBooster.ClosedRoad)
            {
                closedRoad.SetActive(dataActiveBoosters[i].isActive);
            }
            else if (dataActiveBoosters[i].typeBooster == TypeBooster.KeepingGateSoldierAwake)
            {
                keepingGateSoldierAwake.SetActive(dataActiveBoosters[i].isActive);
            }

            // These are separate if blocks, but each entry matches at most one type, so they act
            // like an else-if chain.
            if (dataActiveBoosters[i].typeBooster == TypeBooster.MoreCoin)
            {
                giveMoreCoins.SetActive(dataActiveBoosters[i].isActive);
            }
            if (dataActiveBoosters[i].typeBooster == TypeBooster.SpecialInspection)
            {
                specialInspection.SetActive(dataActiveBoosters[i].isActive);
            }
        }
        CheckActiveTitle();
    }
    /// <summary>
    /// Applies each chosen booster's effect once per list entry through the _Menu path, so a type
    /// listed twice is applied twice.
    /// </summary>
    public void ActiveBoosters(List<Booster> _boostersActived)
    {
        for (int i = _boostersActived.Count - 1; i >= 0; i--)
        {
            if (_boostersActived[i].ReturnTypeBooster() == TypeBooster.KeepingGateSoldierAwake)
            {
                OnClickKeepingGateSoldierAwake_Menu();
            }
            else if (_boostersActived[i].ReturnTypeBooster() == TypeBooster.SpecialInspection)
            {
                OnClickSpecialInspection_Menu();
            }
            else if (_boostersActived[i].ReturnTypeBooster() == TypeBooster.MoreCoin)
            {
                OnClickGiveMoreCoin_Menu();
            }
            else if (_boostersActived[i].ReturnTypeBooster() == TypeBooster.ClosedRoad)
            {
                OnClickAutoPoliceCar_Menu();
            }
        }
    }
    /// <summary>
    /// Hides the title first, then shows it if any one button is active, stopping at the first
    /// active one. For example, when only special inspection is active, control reaches the last
    /// check and the title is shown.
    /// </summary>
    public void CheckActiveTitle()
    {
        SetActiveObjectTitle(false);

        if (closedRoad.ReturnIsActive())
        {
            SetActiveObjectTitle(true);
            return;
        }
        if (keepingGateSoldierAwake.ReturnIsActive())
        {
            SetActiveObjectTitle(true);
            return;
        }
        if (giveMoreCoins.ReturnIsActive())
        {
            SetActiveObjectTitle(true);
            return;
        }

        if (specialInspection.ReturnIsActive())
        {
            SetActiveObjectTitle(true);
        }
    }

    public void SetActiveObjectTitle(bool _bool)
    {
        objTitle.SetActive(_bool);
    }
}
