/*
 * Button for the extra-time power-up. It holds a float amount and a currency name set by SetData,
 * and shows that currency's sprite at level start. On click it raises a_OnClick and plays its
 * click sound.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class ExtraTime_PowerUp : MonoBehaviour {
    [SerializeField]
    private Clickable_Ui clickable_Ui;
    [SerializeField]
    private Image imagePowerUp;

    private float value;
    public CurrencyManager.CurrencyName currencyName;

    [Header("ShowerInfo")]
    public ShowerInfoByClick showerInfo;

    private bool isActive;

    public LantaLin.SpecialData.Sound.Sfx ClickExtraTime;

    public event Action a_OnClick;

    private void OnEnable() {
        clickable_Ui.a_onClick += OnClick;
    }

    private void OnDisable() {
        clickable_Ui.a_onClick -= OnClick;
    }

    public void LoadingBeforeStartGame() {
        // The image is skipped when no CurrencyManager exists. Because the sprite is set only
        // here, a later SetData call does not change it until the next level start.
        if(CurrencyManager.Instance != null) {
            SetImage(CurrencyManager.Instance.GetCurrency(currencyName).sprite);
        }
        showerInfo.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame() {
        showerInfo.LoadingBeforeEndGame();
    }

    public void SetActive(bool _bool) {
        gameObject.SetActive(_bool);
        isActive = _bool;
    }

    public void SetData(CurrencyManager.CurrencyName _currencyName, float _value) {
        value = _value;
        currencyName = _currencyName;
    }

    /// <summary>
    /// Unlike the point-checking power-ups, this makes no showerInfo check. The sound plays even
    /// when nothing listens to a_OnClick.
    /// </summary>
    public void OnClick() {
        if (a_OnClick != null) {
            a_OnClick();
        }
        Dalsaza.Client.Sound.SoundController.Instance.Play((int)ClickExtraTime);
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
