/*
 * Shows a pop-up for buying a power-up during a level. SetInfo stores the power-up and the
 * caller's exit and pay handlers, fills in the icon, the amount added, the price icon and count
 * and the description, then shows the panel. While the component is enabled, its three
 * Clickable_Ui buttons route to those handlers. The exit button and the dark background both run
 * the exit handler and then hide the panel. The pay button only reports the stored power-up.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BuyPowerUpInLevel : MonoBehaviour {

    [SerializeField]
    private GameObject obj;
    [SerializeField]
    private Clickable_Ui clickable_Ui_exit;
    [SerializeField]
    private Clickable_Ui clickable_Ui_BlackPage;
    [SerializeField]
    private Clickable_Ui clickable_Ui_PayCurrency;
    [SerializeField]
    private Text description;
    [SerializeField]
    private Image imagePowerUp;
    [SerializeField]
    private Text txt_ValuePowerUpAdd;
    [SerializeField]
    private Image imageNeedCurrency;
    [SerializeField]
    private Text txt_ValueNeedCurrency;

    /// <summary>
    /// Kept so TransferInfoCurrencyNeed can redraw the price from the stored value instead of
    /// taking a parameter.
    /// </summary>
    private CurrencyManager.CurrencyNeeded currencyNeededForBuy;
    private DataPowerUps.DataPowerUp dataPowerUp;
    private int valueAddPowerUp;

    public event Action a_OnClickExit;
    public event Action<DataPowerUps.DataPowerUp> a_OnClickPayCurrency;
    private void OnEnable() {
        clickable_Ui_exit.a_onClick += OnClickExit;
        clickable_Ui_BlackPage.a_onClick += OnClickExit;
        clickable_Ui_PayCurrency.a_onClick += OnClickPayCurrency;
    }

    private void OnDisable() {
        clickable_Ui_exit.a_onClick -= OnClickExit;
        clickable_Ui_BlackPage.a_onClick -= OnClickExit;
        clickable_Ui_PayCurrency.a_onClick -= OnClickPayCurrency;
    }

    /// <summary>
    /// Hides the panel at level start, so it appears only after SetInfo.
    /// </summary>
    public void LoadingBeforeStartGame() {
        SetActive(false);
    }

    public void LoadingBeforeEndGame() {

    }

    public void SetActive(bool _bool) {
        obj.SetActive(_bool);
    }

    public void SetInfo(DataPowerUps.DataPowerUp  _dataPowerUp, Action<DataPowerUps.DataPowerUp> _a_OnClickPayCurrency, Action _a_OnClickExit) {
        // Plain assignment replaces any earlier handlers, so each opening of the panel uses
        // exactly the callbacks passed in here.
        a_OnClickExit = _a_OnClickExit;
        a_OnClickPayCurrency = _a_OnClickPayCurrency;
        SetInfoPowerUp(_dataPowerUp);
        SetInfoCurrencyNeed(_dataPowerUp.pricesBuyInLevel);
        SetTextDescription(_dataPowerUp.description);
        SetActive(true);
    }

    public void OnClickExit() {
        if(a_OnClickExit != null) {
            a_OnClickExit();
        }
        SetActive(false);
    }

    public void SetInfoPowerUp(DataPowerUps.DataPowerUp _dataPowerUp) {
        dataPowerUp = _dataPowerUp;
        TransferInfoPowerUp();
    }

    public void TransferInfoPowerUp() {
        SetImagePowerUp(dataPowerUp.image);
        // The label shows how many uses a level purchase grants, so NumberPurchaseInLevel = 2
        // shows "2".
        SetTextPowerUp(dataPowerUp.NumberPurchaseInLevel.ToString());
    }

    public void SetImagePowerUp(Sprite _sprite) {
        imagePowerUp.sprite = _sprite;
    }

    public void SetTextPowerUp(string _text) {
        txt_ValuePowerUpAdd.text = _text;
    }

    public void SetInfoCurrencyNeed(CurrencyManager.CurrencyNeeded _currencyNeeded) {
        currencyNeededForBuy = _currencyNeeded;
        TransferInfoCurrencyNeed();
    }

    public void TransferInfoCurrencyNeed() {
        // Only the sprite of the returned currency record is used; the number shown comes from the
        // stored price.
        SetImageCurrencyNeed(CurrencyManager.Instance.GetCurrency(currencyNeededForBuy, false, false).sprite);
        SetTextCurrencyNeed(currencyNeededForBuy.count.ToString());
    }

    public void SetImageCurrencyNeed(Sprite _sprite) {
        imageNeedCurrency.sprite = _sprite;
    }

    public void SetTextCurrencyNeed(string _text) {
        // The count is followed by a fixed right-to-left text suffix, so a price count of 50 shows
        // "50" and then that suffix.
        txt_ValueNeedCurrency.text = _text + " ﺎﺑ ﺪﯾﺮﺧ" ;
    }

    /// <summary>
    /// Does not hide the panel; hiding is left to the pay handler or to a later OnClickExit or
    /// SetActive(false).
    /// </summary>
    public void OnClickPayCurrency() {
        if(a_OnClickPayCurrency != null) {
            a_OnClickPayCurrency(dataPowerUp);
        }
    }

    public void SetTextDescription(string _text) {
        description.text = _text;
    }
}
