/*
 * Controller for the water bottle info menu. It wires the upgrade, skip, get and skip-panel
 * children to its own handlers and forwards upgrade, get and gem clicks as its own events. Data
 * must arrive through SetInformation, and the remaining seconds through SetTimeCacheInSkipPanel,
 * before the skip button is pressed. The skip handler reads both to price an early finish and then
 * opens the panel with that price.
 */
using UnityEngine.UI;
using UnityEngine;
using RTLTMPro;
using System;
public class Menu_PowerUp_ShowInfoWaterBottle : MonoBehaviour
{
    public Menu_WaterBottle_UpgradeButton upgradeButton;
    public Menu_WaterBottle_SkipButton skipButton;
    public Menu_WaterBattle_GetButton getButton;
    public Menu_InfoWaterBottle_SkipPanel skipPanel;

    private DataWaterBattle dataWaterBattle;
    /// <summary>
    /// Remaining time in seconds, from the last call to SetTimeCacheInSkipPanel. It stays 0 until
    /// then, which prices a skip at 0.
    /// </summary>
    private int timeCache;
    public event Action a_OnClickGetButton;
    public event Action a_OnClickUpGrade;
    public event Action a_OnClickGemInSkipPanel;
  

    /// <summary>
    /// Each child's events are hooked here and released in LoadingBeforeEndMenu; these calls must
    /// come in pairs or handlers run more than once per click.
    /// </summary>
    public void LoadingBeforeStartMenu()
    {
        SetActive(false);
        upgradeButton.a_OnClick += OnClickUpgrade;
        upgradeButton.LoadingBeforeStartMenu();
        skipButton.a_OnClick +=OnClickSkipButton;
        skipButton.LoadingBeforeStartMenu();
        skipPanel.a_OnClickGem += OnClickGemInSkipPanel;
        skipPanel.LoadingBeforeStartMenu();
        getButton.a_OnClick += OnClickGetButton;
        getButton.LoadingBeforeStartMenu();
    }
    public void LoadingBeforeEndMenu()
    {
        upgradeButton.LoadingBeforeEndMenu();
        upgradeButton.a_OnClick -= OnClickUpgrade;
        skipButton.a_OnClick -= OnClickSkipButton;
        skipPanel.a_OnClickGem -= OnClickGemInSkipPanel;
        skipButton.LoadingBeforeEndMenu();
        skipPanel.LoadingBeforeEndMenu();
        getButton.a_OnClick -= OnClickGetButton;
        getButton.LoadingBeforeEndMenu();

    }
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }
    public void SetInformation(DataWaterBattle _dataWaterBottle)
    {
        dataWaterBattle = _dataWaterBottle;
        SetInfoUpgrade(_dataWaterBottle);
    }

    public void OnClickExit()
    {
        SetActive(false);
    }
    public void OnClickUpgrade()
    {
        if(a_OnClickUpGrade != null)
        {
            a_OnClickUpGrade();
        }
       
    }
 
    public void SetInfoUpgrade(DataWaterBattle _dataWaterBottle)
    {
        upgradeButton.SetInformation(_dataWaterBottle);
    }
    public void OnClickSkipButton()
    {
        // timeCache / 60 is integer division, so partial minutes drop out before the float math:
        // 659 s becomes 10 minutes, and with unitMinute 5 and amountCurrencyPerMinute 3 the cost
        // is 10 / 5 * 3 = 6.
        float skipCost = timeCache / 60 * 1f / dataWaterBattle.dataSkips.unitMinute * 1f * dataWaterBattle.dataSkips.amountCurrencyPerMinute;
        // The floored cost is written into the data object that SetActiveSkipPanel then hands to
        // the panel for display.
        dataWaterBattle.dataSkips.countCurrency = (int)Mathf.Floor(skipCost);
        SetActiveSkipPanel(true);
       
    }
    public void SetActiveSkipButton(bool _bool)
    {
        skipButton.SetActive(_bool);
    }
    public void OnClickGetButton()
    {
        if(a_OnClickGetButton != null)
        {
            a_OnClickGetButton();
        }
       
    }
    public void SetActiveGetButton(bool _bool)
    {
        getButton.SetActive(_bool);
    }
    public void SetActiveSkipPanel(bool _bool)
    {
        // The panel is refreshed from dataWaterBattle on every call, even when it is being hidden.
        skipPanel.SetActive(_bool);
     
        skipPanel.SetInfo(dataWaterBattle);
        

    }
    public void OnClickGemInSkipPanel()
    {
        if(a_OnClickGemInSkipPanel != null)
        {
            a_OnClickGemInSkipPanel();
        }
    }
    public void SetTimeCacheInSkipPanel(int _time, string _textTimeCache)
    {
       
        timeCache=_time;
        
        skipPanel.SetTimer(_time, _textTimeCache);
    }
    
  
}
