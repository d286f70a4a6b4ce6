/*
 * Shows an offer to keep playing after a run condition ends the level. The offer shows a coin
 * value and the name of the condition that ran. SetInformation stores the caller's exit and coin
 * callbacks, then fills both texts. Both the coin button and againPowerUp's a_UsePowerUp run the
 * coin callback, while the exit button and the background run the exit callback. Each handler then
 * hides the panel. Subscriptions follow OnEnable and OnDisable, so events are handled only while
 * the panel is active.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static LantaLin.SpecialData.Sound;
public class PanelChanceCountinueWhenRunCondition : MonoBehaviour
{
    [SerializeField] private Clickable_Ui buttonCoin;
    [SerializeField] private Again_PowerUp againPowerUp;

    [SerializeField] private Clickable_Ui b_Exit;
    [SerializeField] private Clickable_Ui b_blackPage;
    [SerializeField] private Text txt_valueCoin;
    [SerializeField] private Text txt_showConditionRuned;
    /// <summary>
    /// Indexed by the ConditionType value minus one. For example, value 1 reads element 0 and value
    /// 3 reads element 2. A value of 0 or one past the array length throws
    /// IndexOutOfRangeException.
    /// </summary>
    [SerializeField] private string[] stringConditionRuned;

    private int valueCoin;



    private void OnEnable() {
        buttonCoin.a_onClick += OnClickCoin;
        b_Exit.a_onClick += OnClickExit;
        b_blackPage.a_onClick += OnClickExit;
        // Using a power-up is handled exactly like paying coins.
        againPowerUp.a_UsePowerUp += OnClickPowerUp;
    }

    private void OnDisable() {
        buttonCoin.a_onClick -= OnClickCoin;
        b_Exit.a_onClick -= OnClickExit;
        b_blackPage.a_onClick -= OnClickExit;
        againPowerUp.a_UsePowerUp -= OnClickPowerUp;
    }

    

    public void LoadingBeforeStartGame(){
        SetActive(false);
    }

    public void LoadingBeforeEndGame() {
        
    }

    public void SetActive(bool _bool){
        gameObject.SetActive(_bool);
    }


    public event Action a_clickCoin;
    public event Action a_clickExit;
    /// <summary>
    /// The assignment replaces any earlier callbacks, so each offer only calls the handlers passed
    /// most recently.
    /// </summary>
    public void SetInformation(Dataset_Level.ConditionType _conditionType, int _valueCoin , Action _a_clickExit , Action _a_clickCoin) {
        a_clickCoin = _a_clickCoin;
        a_clickExit = _a_clickExit;
        SetInformationShowCoin(_valueCoin);
        ShowConditionRuned(_conditionType);
    }

    public void SetInformationShowCoin(int _value){
        valueCoin = _value;
        txt_valueCoin.text = " ﻪﻜﺳ" + _value.ToString();
    }

    public void OnClickExit() {        
        if(a_clickExit != null) a_clickExit();
        SetActive(false);
    }

    public void OnClickCoin(){
        if(a_clickCoin != null) a_clickCoin();
        SetActive(false);
    }

    public void OnClickPowerUp() {
        if(a_clickCoin != null) a_clickCoin();
        SetActive(false);
    }

    public void ShowConditionRuned(Dataset_Level.ConditionType _conditionType){
        txt_showConditionRuned.text = PersianLang.Instance.GetLines(stringConditionRuned[(int)_conditionType - 1]);
    }
    public LantaLin.SpecialData.Sound.Sfx ClickChanceAgain;
}
