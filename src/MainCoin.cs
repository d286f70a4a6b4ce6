/*
 * Holds a currency name and passes coin amounts to CurrencyManager. AddValue leaves valueMainCoin
 * unchanged; only LoadingBeforeStartCore sets it, to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainCoin : MonoBehaviour
{
    public CurrencyManager.CurrencyName currencyName;
    public int valueMainCoin;


    public void LoadingBeforeStartCore()
    {
        valueMainCoin = 0;
    }
    private void Update() {
        
    }

    public void AddValue(int _valueCoin)
    {
      CurrencyManager.Instance.AddCurrency(currencyName , _valueCoin);
    }
}
