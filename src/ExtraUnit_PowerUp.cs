/*
 * Button for the extra-unit power-up, built like the extra-time one but with a whole-number
 * amount. SetData stores the amount and currency, level start shows that currency's sprite, and a
 * click raises a_OnClick and plays ClickExtraUnit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class ExtraUnit_PowerUp : MonoBehaviour {
    [SerializeField]
    private Clickable_Ui clickable_Ui;
    [SerializeField]
    private Image imagePowerUp;

    public CurrencyManager.CurrencyName currencyName;

    [Header("ShowerInfo")]
    public ShowerInfoByClick showerInfo;

    /// <summary>
    /// Stored as an int; ReturnValue widens it to float, so 3 comes back as 3.0f.
    /// </summary>
    private int value;

    private bool isActive;

    public LantaLin.SpecialData.Sound.Sfx ClickExtraUnit;

    public event Action a_OnClick;

    private void OnEnable() {
        clickable_Ui.a_onClick += OnClick;
    }

    private void OnDisable() {
        clickable_Ui.a_onClick -= OnClick;
    }

    public void LoadingBeforeStartGame() {
        // Skipped when no CurrencyManager exists, which leaves whatever sprite the Image already
        // had.
        if (CurrencyManager.Instance != null) {
            SetImage(CurrencyManager.Instance.GetCurrency(currencyName).sprite);
        }
        showerInfo.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame() {
        showerInfo.LoadingBeforeEndGame();
    }

    public void SetData(CurrencyManager.CurrencyName _currencyName, int _value) {
        value = _value;
        currencyName = _currencyName;
    }

    public void SetActive(bool _bool) {
        gameObject.SetActive(_bool);
        isActive = _bool;
    }

    /// <summary>
    /// Raises a_OnClick before playing the sound, and plays the sound whether or not anyone
    /// listens.
    /// </summary>
    public void OnClick() {
        if (a_OnClick != null) {
            a_OnClick();
        }
        Dalsaza.Client.Sound.SoundController.Instance.Play((int)ClickExtraUnit);
    }

    public void SetImage(Sprite _sprite) {
        if (imagePowerUp != null) {
            imagePowerUp.sprite = _sprite;
        }
    }

    public float ReturnValue() {
        return value;
    }

    public CurrencyManager.CurrencyName ReturnCurrencyName() {
        return currencyName;
    }
}
