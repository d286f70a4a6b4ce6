/*
 * Wraps Core_Ui_Upgrades so callers deal with one object. Setters and the upgrade button are
 * passed straight through. The child's buy and can't-upgrade-with-gems events are raised again as
 * a_BuyItemUpgrade and a_CanNotUpgradeItemByGem. The gem event stays wired while this component is
 * enabled, but the buy event is wired only between LoadingBeforeStartGame and
 * LoadingBeforeEndGame.
 */
using System;
using static MetaLevels;
using UnityEngine;

public class Core_Ui : MonoBehaviour
{
  [SerializeField] private Core_Ui_Upgrades core_Ui_Upgrades;
  
    private void OnEnable() {
        core_Ui_Upgrades.a_CanNotUpgradeItemByGem += CanNotUpgradeItemByGem;
    }

    private void OnDisable() {
        core_Ui_Upgrades.a_CanNotUpgradeItemByGem -= CanNotUpgradeItemByGem;
    }
    public void LoadingBeforeStartGame()
    {
        // The handler is attached before the child's own setup, so a buy raised during that setup
        // is still relayed.
        core_Ui_Upgrades.a_BuyAItem += BuyAItemInUpgrade;
        core_Ui_Upgrades.LoadingBeforeStartGame();

    }
    public void LoadingBeforeEndGame()
    {
        core_Ui_Upgrades.a_BuyAItem -= BuyAItemInUpgrade;
        core_Ui_Upgrades.LoadingBeforeEndGame();
    }


    public void SetInformation(SectionLevels _sectionLevel,  SectionLevels.Level _level , DataCity _dataCity, int _indexLevel)
    {
        core_Ui_Upgrades.SetDataLevelAndDataCity(_sectionLevel, _level, _dataCity, _indexLevel);
    }
    
    public void OnClickUpgradeButton()
    {
        core_Ui_Upgrades.OnClickUpgradeButton();
    }
    
    public void BuyAItemInUpgrade()
    {
        a_BuyItemUpgrade?.Invoke();
        
    }
    public event Action a_BuyItemUpgrade;

    public void SetInfoUpgrade_Station(int _indexCity , Dataset_LevelUp _dataLevelUp)
    {
        core_Ui_Upgrades.SetInfoUpgrade_station(_indexCity , _dataLevelUp);    
    }

    public event Action a_CanNotUpgradeItemByGem;
    public void CanNotUpgradeItemByGem()
    {
        a_CanNotUpgradeItemByGem?.Invoke();
    }

   
}
