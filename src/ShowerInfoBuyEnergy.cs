/*
 * Popup that offers a full energy refill for a gem price. SetInformation stores the price from
 * DataEnergy, shows its count and opens the popup. The pay button then checks the balance. It
 * either spends the price and raises a_buyEnergy, or raises a_DonotHaveGemForBuy, and in both
 * cases it closes the popup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Dalsaza.Client.Sound;
using static LantaLin.SpecialData.Sound;

public class ShowerInfoBuyEnergy : MonoBehaviour
{
    [SerializeField] private Text txt_valueGem;
    [SerializeField] private Text txt_timer;
    [SerializeField] private Clickable_Ui clickable_Ui_Exit;
    [SerializeField] private Clickable_Ui clickable_Ui_payGem;
    public Sfx sfxBuy;
    public Sfx sfxClick;
    private CurrencyManager.CurrencyNeeded currencyNeed;

    public event System.Action a_buyEnergy;
    public event System.Action a_DonotHaveGemForBuy;

    public void LoadingBeforeStartGame()
    {
        // Subscribed here and removed in LoadingBeforeEndGame; calling this twice without the end
        // call attaches each handler twice.
        clickable_Ui_Exit.a_onClick += OnClickExit;
        clickable_Ui_payGem.a_onClick += OnClickButtonPayGem;

        SetActive(false);
    }

    public void LoadingBeforeEndGame()
    {
        clickable_Ui_payGem.a_onClick -= OnClickButtonPayGem;
        clickable_Ui_Exit.a_onClick -= OnClickExit;
    }

    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }

    public void SetInformation(DataEnergy _dataEnergy)
    {
        currencyNeed = _dataEnergy.currencyNeeded_fullEnergy;
        txt_valueGem.text = _dataEnergy.currencyNeeded_fullEnergy.count.ToString();

        SetActive(true);
    }

    public void OnClickButtonPayGem()
    {
        // The currency is deducted and the popup hidden before a_buyEnergy fires, so the
        // listener's follow-up runs after payment.
        if (CurrencyManager.Instance.CheckCount(currencyNeed, true) == true)
        {
            CurrencyManager.Instance.UseCurrency(currencyNeed);
            SoundController.Instance.Play((int)sfxBuy);
            SetActive(false);
            a_buyEnergy?.Invoke();
        }
        else
        {
            SetActive(false);
            a_DonotHaveGemForBuy?.Invoke();
            SoundController.Instance.Play((int)sfxClick);
        }

    }

    public void SetTimer(string _s_time)
    {
        txt_timer.text = _s_time;
    }

    public void OnClickExit()
    {
        SetActive(false);
    }
}
