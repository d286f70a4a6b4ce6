/*
 * Asset holding the currency list that CurrencyManager loads from Resources.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Currency/Data")]
public class DataCurrency : ScriptableObject
{
    public CurrencyManager.Currency[] Currencyies;
}
