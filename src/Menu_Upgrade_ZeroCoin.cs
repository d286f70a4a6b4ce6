/*
 * Empties one chosen currency by reading its current count and spending exactly that amount
 * through the CurrencyManager singleton.
 */
using UnityEngine;
using static CurrencyManager;

public class Menu_Upgrade_ZeroCoin : MonoBehaviour
{
    public CurrencyName currencyName;
    public void ZeroCoin()
    {
        int nowCount = CurrencyManager.Instance.GetCurrency(currencyName).nowCount;
        CurrencyManager.Instance.UseCurrency(currencyName, nowCount);
    }

}
