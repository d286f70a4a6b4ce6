/*
 * Forwards loading calls and coin or gem icon requests to ShowerAddCurencyCoinAndGemManager. It
 * also starts flying-currency animations on VitualReciveRewardManager, using the sprite stored for
 * that currency in CurrencyManager.
 */
using System;
using UnityEngine;

public class ShowerCurrenciesManager : MonoBehaviour
{
    [SerializeField]
    VitualReciveRewardManager vitualReciveRewardManager;
    [SerializeField]
    ShowerAddCurencyCoinAndGemManager showerAddCurrencyCoinAndGem;

    public void LoadingBeforeStartGame()
    {
        showerAddCurrencyCoinAndGem.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndGame()
    {
        showerAddCurrencyCoinAndGem.LoadingBeforeEndGame();
    }
    /// <summary>
    /// The coroutine runs on this component, so it stops if this object is disabled or destroyed.
    /// _countCurrency defaults to 1.
    /// </summary>
    public void Show(
        CurrencyManager.CurrencyNeeded _currencyName,
        Vector3 _posStart,
        Vector3 _posTarget,
        bool _isUiStart,
        bool _isUiTarget,
        Action _a_EndMove,
        Transform _trParent,
        int _countCurrency = 1)
    {
        StartCoroutine(vitualReciveRewardManager.
        SetInfoForActive_Currency(GetSpriteCurrency(_currencyName),
         _posStart,
          _posTarget,
           _countCurrency,
            _isUiStart,
             _isUiTarget,
              _a_EndMove, _trParent));

    }

    /// <summary>
    /// Looks the sprite up through CurrencyManager.GetCurrency, which returns null for a type at or
    /// past the currency count.
    /// </summary>
    public Sprite GetSpriteCurrency(CurrencyManager.CurrencyNeeded _currencyName)
    {
        return CurrencyManager.Instance.GetCurrency(_currencyName).sprite;
    }

    public void ShowIconCoin()
    {
        this.showerAddCurrencyCoinAndGem.ActiveShowCoin();
    }
    public void ShowIconGem()
    {
        this.showerAddCurrencyCoinAndGem.ActiveShowGem();
    }
}
