/*
 * Connects the menu's booster, daily task, currency and icon widgets. LoadingBeforeStartMenu
 * attaches the booster events, resets the list of activated boosters and loads each widget.
 * LoadingBeforeEndMenu reverses each step. Booster clicks are recorded in boostersActived and
 * passed to the Menu singleton. Currency shortfalls and the plus-gem button are raised as this
 * class's own events for outside listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ui_Menu : MonoBehaviour
{
    [SerializeField]
    BoosterManager_Ui_Menu boosterManager;

    [Header("DailyTask")]
    [SerializeField]
    ShowerDailyTaskManager showerDailyTaskManager;

    [SerializeField]
    ShowerEnergyAndCoinAndGem showerEnergyAndCoinAndGem;

    [SerializeField]
    IconsManager iconsManager;



    /// <summary>
    /// Rebuilt empty on every LoadingBeforeStartMenu, so it only holds boosters activated since the
    /// menu last opened.
    /// </summary>
    public List<Booster> boostersActived;

    public event Action a_OnClickPlusGem;
    public event Action a_ActiveShop;
    public event Action<DataDailyTasks.TypedailyTask,int> a_UseBooster;


    /// <summary>
    /// These two subscriptions follow the component's enabled state, not the menu's start and end
    /// calls.
    /// </summary>
    private void OnEnable()
    {
        showerEnergyAndCoinAndGem.a_OnClickPlusGem += OnClickPlusGem;
        // A booster that cannot be paid for opens the shop through a_ActiveShop.
        boosterManager.a_DonotHaveCurrency += ActiveShop;
    }
    private void OnDisable()
    {
        showerEnergyAndCoinAndGem.a_OnClickPlusGem -= OnClickPlusGem;
        boosterManager.a_DonotHaveCurrency -= ActiveShop;
    }
    public void SetInfoLevel( DataCity _nowDataCity, MetaLevels.SectionLevels _nowSectionLevel, MetaLevels.SectionLevels.Level _nowLevel)
    {
        boosterManager.SetInfoLevel(_nowDataCity,_nowSectionLevel, _nowLevel);
    }
    /// <summary>
    /// The list is created before the booster manager loads and its events are attached, so
    /// AddListActiveBoosters always has a list to add to.
    /// </summary>
    public void LoadingBeforeStartMenu()
    {
        boosterManager.a_UseBooster += UseBooster;
        boostersActived = new List<Booster>();
        boosterManager.LoadingBeforeStartGame();
        SetEvents_BoosterManager(true);
        showerDailyTaskManager.LoadingBeforeStartMenu();
        iconsManager.LoadingBeforeStartMenu();
        showerEnergyAndCoinAndGem.LoadingBeforeStartMenu();
    }
    public void LoadingAfterSelectedLevel(MetaLevels.SectionLevels.Level _dataLevel, PowerUpsAndBoosters.DataActiveBooster[] _dataActiveBoosters)
    {
        boosterManager.LoadingAfterSelectLevel(_dataLevel, _dataActiveBoosters);
    }
    public void LoadingBeforeEndMenu()
    {
        boosterManager.a_UseBooster -= UseBooster;
        boosterManager.LoadingBeforeEndGame();
        SetEvents_BoosterManager(false);
        showerDailyTaskManager.LoadingBeforeEndMenu();
        iconsManager.LoadingBeforeEndMenu();
        showerEnergyAndCoinAndGem.LoadingBeforeEndMenu();
    }

    /// <summary>
    /// Passing true attaches AddListActiveBoosters to all four booster click events, and passing
    /// false detaches them. The calls must be balanced to avoid adding the same booster twice.
    /// </summary>
    public void SetEvents_BoosterManager(bool _bool)
    {
        if (_bool)
        {
            boosterManager.a_OnClickKeepingGateSoldierBooster += AddListActiveBoosters;
            boosterManager.a_OnClickClosedRoad += AddListActiveBoosters;
            boosterManager.a_OnClickGiveMoreCoin += AddListActiveBoosters;
            boosterManager.a_OnClickSpecialInspection += AddListActiveBoosters;
        }
        else
        {

            boosterManager.a_OnClickKeepingGateSoldierBooster -= AddListActiveBoosters;
            boosterManager.a_OnClickClosedRoad -= AddListActiveBoosters;
            boosterManager.a_OnClickGiveMoreCoin -= AddListActiveBoosters;
            boosterManager.a_OnClickSpecialInspection -= AddListActiveBoosters;
        }
    }

    /// <summary>
    /// Duplicates are not filtered out: a booster reported twice appears twice in the list.
    /// </summary>
    public void AddListActiveBoosters(Booster _booster)
    {
        boostersActived.Add(_booster);
        Menu.Instance.ActiveBoosterInLevel(_booster);
    }

    /// <summary>
    /// The incoming arguments are ignored, and listeners always receive UseNumberPowerUpsAndBooster
    /// with a count of 1.
    /// </summary>
    public void UseBooster(DataDailyTasks.TypedailyTask _typeDailyTask, int _int)

    {
        if(a_UseBooster != null)
        {
            a_UseBooster(DataDailyTasks.TypedailyTask.UseNumberPowerUpsAndBooster,1);
        }
    }
    /// <summary>
    /// Forwarded directly to the daily task widget, with no event raised.
    /// </summary>
    public void OnClickDailyTask()
    {
        showerDailyTaskManager.OnClickThis();
    }
    public void OnClickPlusGem()
    {
        if(a_OnClickPlusGem != null)
        {
            a_OnClickPlusGem();
        }
    }
    public void ActiveShop ()
    {
        if (a_ActiveShop!= null)
        {
            a_ActiveShop();
        }
    }
}
