/*
 * Connects the upgrade screen to the rest of the game. It opens and closes the upgrade manager's
 * panel and relays its purchase and exit events. When the manager reports a currency shortfall, it
 * fills and shows the not-enough-coin popup with a gem price. Shortfall handlers are wired in
 * OnEnable and OnDisable, while exit and purchase handlers are wired only between
 * LoadingBeforeStartGame and LoadingBeforeEndGame, so those two must be called in pairs to avoid
 * adding a handler twice. Outside listeners hear of purchases through a_BuyAItem and of failed
 * gem-and-coin upgrades through a_CanNotUpgradeItemByGem.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class Core_Ui_Upgrades : MonoBehaviour
{
    public Dataset_LevelUp upGradeData;
    public UpGradeManager upGradeManager;
    public Core_Upgrade_DonotEnoughCoin donotEnoughCoin;

    public event Action a_CanNotUpgradeItemByGem;
    public event Action a_BuyAItem;

    private void OnEnable()
    {
        upGradeManager.a_DonotEnoughCoin += DonotEnoughCoin;
        donotEnoughCoin.a_canNotUpgradeItem += CanNotUpgradeItemByGemAndCoin;
    }
    private void OnDisable()
    {
        upGradeManager.a_DonotEnoughCoin -= DonotEnoughCoin;
        donotEnoughCoin.a_canNotUpgradeItem -= CanNotUpgradeItemByGemAndCoin;
    }

    /// <summary>
    /// Subscribes before initializing the manager and the popup, so any event raised during their
    /// setup already reaches this class.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        upGradeManager.a_OnClickButtonExit += OnClickExitUpGrade;
        upGradeManager.a_UpgradeItem += BuyAItemInUpgrade;

        upGradeManager.LoadingBeforeStartMenu();

        donotEnoughCoin.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndGame()
    {
        upGradeManager.a_OnClickButtonExit -= OnClickExitUpGrade;
        upGradeManager.a_UpgradeItem -= BuyAItemInUpgrade;

        upGradeManager.LoadingBeforeEndGame();

        donotEnoughCoin.LoadingBeforeEndGame();
    }
    public void SetDataLevelAndDataCity(MetaLevels.SectionLevels _sectionLevel, MetaLevels.SectionLevels.Level _level, DataCity _dataCity, int _indexLevel)
    {
        // The level data sent to the manager is this component's own upGradeData asset, not a
        // value from the caller.
        upGradeManager.SetInformationLevel(_sectionLevel, upGradeData, _level);
    }
    public void SetInfoUpgrade_station(int _indexCity, Dataset_LevelUp _dataLevelUp)
    {
        upGradeManager.OnClickUpgradeStation(_indexCity, _dataLevelUp);
    }


    public void BuyAItemInUpgrade()
    {
        if (a_BuyAItem != null)
        {
            a_BuyAItem();
        }
    }
    public void OnClickUpgradeButton()
    {
        upGradeManager.SetActive(true);
    }
    public void OnClickExitUpGrade()
    {
        upGradeManager.SetActive(false);
    }
    /// <summary>
    /// Gives the popup the player's current coin count, the gem price of the shortfall and the
    /// callback that completes the purchase, then shows it.
    /// </summary>
    public void DonotEnoughCoin(CurrencyManager.CurrencyNeeded _currencyNeed, Action _a_BuyItem)
    {
        CalculateNeedGem(_currencyNeed);
        CalculateNeedCoin(_currencyNeed);

        donotEnoughCoin.SetInfo(CalculateNeedCoin(_currencyNeed), CalculateNeedGem(_currencyNeed), _a_BuyItem);
        donotEnoughCoin.SetActive(true);
    }
    public void CanNotUpgradeItemByGemAndCoin()
    {
        if (a_CanNotUpgradeItemByGem != null)
        {
            a_CanNotUpgradeItemByGem();
        }
    }

    /// <summary>
    /// Gems cover the missing amount at countNeedCoinForGem units per gem, rounded up and clamped
    /// to 1..1000000. Needing 500 with 200 held at 100 per gem gives ceil(300/100) = 3, a shortfall
    /// of 250 gives ceil(2.5) = 3, and no shortfall at all still gives 1.
    /// </summary>
    public int CalculateNeedGem(CurrencyManager.CurrencyNeeded _currencyNeed)
    {
        return
        Mathf.FloorToInt(
        Mathf.Clamp(Mathf.Ceil((_currencyNeed.count - CurrencyManager.Instance.CountCurrency(_currencyNeed)) / (float)upGradeData.countNeedCoinForGem), 1, 1000000));
    }
    /// <summary>
    /// Returns the amount currently held of the needed currency, as reported by CurrencyManager.
    /// </summary>
    public int CalculateNeedCoin(CurrencyManager.CurrencyNeeded _currencyNeed)
    {
        return CurrencyManager.Instance.CountCurrency(_currencyNeed);
    }
}
