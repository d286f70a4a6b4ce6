/*
 * Shows an offer to keep playing after a level ends on a time or unit-pass win type. The offer
 * shows a coin value, power-up choices and the reason the level ended. SetInformation stores the
 * caller's exit and continue callbacks, then fills the coin text, the power-up block and the cause
 * text. Choosing coins or a power-up runs the continue callback, while the exit button and the
 * background run the exit callback. Every handler then hides the panel. Buttons are subscribed in
 * OnEnable and unsubscribed in OnDisable, so clicks are handled only while the panel is active.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class PanelChanceAgainWhenEndWin : MonoBehaviour
{
    [SerializeField] private Clickable_Ui buttonCoin;

    [SerializeField] private Clickable_Ui b_Exit;
    [SerializeField] private Clickable_Ui b_BlackPage;
    [SerializeField] private Text txt_valueCoin;
    [SerializeField] private Text txt_CauseEndGame;

    [Header("PowerUp")]
    [SerializeField] private PowerUps_InPanelChanceAgain powerUps;

    /// <summary>
    /// These two fields are language keys passed to PersianLang, not the displayed text itself.
    /// </summary>
    [Header("CauseEndGame")]
    public string causeEndTime;
    public string causeEndUnit;


    private void OnEnable() {
        buttonCoin.a_onClick += OnClickCoin;
        b_Exit.a_onClick += OnClickExit;
        b_BlackPage.a_onClick += OnClickExit;
    }

    private void OnDisable() {
        buttonCoin.a_onClick -= OnClickCoin;
        b_Exit.a_onClick -= OnClickExit;
        b_BlackPage.a_onClick -= OnClickExit;
    }

    public void LoadingBeforeStartGame(){
        SetActive(false);
        powerUps.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame() {
        powerUps.LoadingBeforeEndGame();
    }

    public void SetActive(bool _bool){
        gameObject.SetActive(_bool);
    }
    private int valueCoin;
    public event Action a_Countinue;
    public event Action a_clickExit;
    /// <summary>
    /// The callbacks are assigned with "=", not added with "+=". Each call therefore replaces the
    /// handlers from the previous offer, and it must run before the panel is shown or the clicks
    /// invoke stale or no callbacks.
    /// </summary>
    public void SetInformation(Dataset_Level.WinType _winType , int _valueCoin , Action _a_clickExit , Action _a_Countinue) {
        a_Countinue = _a_Countinue;
        a_clickExit = _a_clickExit;

        SetInformationShowCoin(_valueCoin);
        SetInformationPowerUp(_winType);
        SetTextCauseEndGame(_winType);
    }

    public void SetInformationShowCoin(int _value){
        valueCoin = _value;
        txt_valueCoin.text = " ﻪﻜﺳ" + _value.ToString();
    }

    /// <summary>
    /// A win type other than Time or UnitPass leaves the previous cause text on screen.
    /// </summary>
    public void SetTextCauseEndGame(Dataset_Level.WinType _winType){
        if(_winType == Dataset_Level.WinType.Time)
            txt_CauseEndGame.text = PersianLang.Instance.GetLines(causeEndTime);
        else if(_winType == Dataset_Level.WinType.UnitPass)
            txt_CauseEndGame.text = PersianLang.Instance.GetLines(causeEndUnit);
    }

    /// <summary>
    /// The callback runs before the panel hides itself. Hiding triggers OnDisable, which removes
    /// the button subscriptions.
    /// </summary>
    public void OnClickExit() {        
        if(a_clickExit != null) a_clickExit();
        SetActive(false);
    }

    public void OnClickCoin(){
        if(a_Countinue != null) a_Countinue();
        SetActive(false);
    }

    /// <summary>
    /// The panel's own OnClickPowerUp is handed to the power-ups, so picking one behaves like
    /// paying with coins.
    /// </summary>
    public void SetInformationPowerUp(Dataset_Level.WinType _winType){
        powerUps.SetInformation(_winType , OnClickPowerUp);
    }
    public void OnClickPowerUp(){
        if(a_Countinue != null) a_Countinue();
        SetActive(false);
    }

}
