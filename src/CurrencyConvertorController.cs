/*
 * Exchanges currencyNeeded for currencyReward through CurrencyManager when conver_Btn is pressed;
 * nothing happens if the balance check fails.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrencyConvertorController : MonoBehaviour
{
    public Button conver_Btn;
    public CurrencyManager.CurrencyNeeded currencyNeeded;
    public CurrencyManager.CurrencyNeeded currencyReward;




    void Start()
    {

        // Clearing first keeps Convert from being registered twice.
        conver_Btn.onClick.RemoveAllListeners();
        conver_Btn.onClick.AddListener(Convert);

    }

    public void Convert()
    {
        if (CurrencyManager.Instance.CheckCount(currencyNeeded))
        {
            CurrencyManager.Instance.UseCurrency(currencyNeeded);
            CurrencyManager.Instance.AddCurrency(currencyReward);
        }
    }
}
