/*
 * Adds a fixed amount, set in the inspector, to one chosen currency through the CurrencyManager
 * singleton.
 */
using UnityEngine;
using static CurrencyManager;

public class Menu_Upgrade_AddCoin : MonoBehaviour
{
    public CurrencyName currencyName;
    public int valueAddCoin;
    public void AddCurrency()
    {
        CurrencyManager.Instance.AddCurrency(currencyName,valueAddCoin);
    }
}
