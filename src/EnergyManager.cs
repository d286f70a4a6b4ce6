/*
 * Manages the energy currency: it tops energy up toward the current capacity, restores a saved
 * unlimited-energy period on start, and relays the unlimited timer's display and end events to its
 * own listeners. The energy amount itself lives in CurrencyManager under dataEnergy.currencyName,
 * and this class only computes how much to add. The unLimitEnergy component runs the countdown,
 * while dataEnergy.unLimitEnrgy holds the saved flag and time that activation adds to and the end
 * event clears.
 */
using System;
using UnityEngine;

public class EnergyManager : MonoBehaviour
{
    private static EnergyManager _refrence;
    public DataEnergy dataEnergy;
    [SerializeField] private UnLimitEnergy unLimitEnergy;

    public event Action a_ActiveUnLimitEnergy;
    public event Action<string> a_ShowTimerUnlimitEnergy;
    public event Action<int> a_EndTimerUnLimitEnergy;
    /// <summary>
    /// Finds the scene instance on first access and caches it; returns null if none exists.
    /// </summary>
    public static EnergyManager Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<EnergyManager>();
            }
            return _refrence;
        }
    }

    /// <summary>
    /// Resumes an unlimited period saved in an earlier session, using its stored remaining time.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        unLimitEnergy.LoadingBeforeStartGame();
        if (dataEnergy.unLimitEnrgy.IsunLimit == true)
        {
            IsActiveUnLimitEnergy((int)dataEnergy.unLimitEnrgy.timer);
        }
    }
    public void LoadingBeforeEndGame()
    {
        unLimitEnergy.LoadingBeforeEndGame();
    }
    private void OnEnable()
    {
        unLimitEnergy.a_EndTimer += EndTimerUnLimitEnergy;
        unLimitEnergy.a_showTimer += ShowTimerUnLimitEnergy;
    }
    private void OnDisable()
    {
        unLimitEnergy.a_EndTimer -= EndTimerUnLimitEnergy;
        unLimitEnergy.a_showTimer -= ShowTimerUnLimitEnergy;
    }



    public void RunEndTime(int _numberRun)
    {
        AddValue(_numberRun);
    }
    /// <summary>
    /// Adds valueAdd per run but never past capacity. With capacity 5, count 3, valueAdd 1 and 4
    /// runs, 3+4 = 7 exceeds 5, so only 2 is added; a count already at or above capacity adds
    /// nothing.
    /// </summary>
    public void AddValue(int _numberRun)
    {
        int _value = 0;
        if (CurrencyManager.Instance.GetCurrency(dataEnergy.currencyName).nowCount >= dataEnergy.ReturnCapacity())
        {
            return;
        }

        if (CurrencyManager.Instance.GetCurrency(dataEnergy.currencyName).nowCount + dataEnergy.valueAdd * _numberRun > dataEnergy.ReturnCapacity())
        {
            _value = dataEnergy.ReturnCapacity() - CurrencyManager.Instance.GetCurrency(dataEnergy.currencyName).nowCount;

        }
        else
        {
            _value = dataEnergy.valueAdd * _numberRun;
        }
        CurrencyManager.Instance.AddCurrency(dataEnergy.currencyName, _value);
    }
    /// <summary>
    /// Adds the gap between capacity and the current count, so a count below capacity ends exactly
    /// at it.
    /// </summary>
    public void BuyEnergy()
    {
        int _value = dataEnergy.ReturnCapacity() - CurrencyManager.Instance.GetCurrency(dataEnergy.currencyName).nowCount;

        CurrencyManager.Instance.AddCurrency(dataEnergy.currencyName, _value);
    }

    public void Full()
    {
        BuyEnergy();
    }

    /// <summary>
    /// Starts the countdown from the stored timer without adding any time, which suits resuming a
    /// saved period.
    /// </summary>
    public void IsActiveUnLimitEnergy(int _time)
    {
        unLimitEnergy.ActiveUnLimit((int)dataEnergy.unLimitEnrgy.timer);


        if (a_ActiveUnLimitEnergy != null)
        {
            a_ActiveUnLimitEnergy();
        }
    }
    /// <summary>
    /// Adds _value to the stored time first, so the countdown starts from the combined total.
    /// </summary>
    public void ActiveUnLimitEnergy(int _value)
    {

        dataEnergy.unLimitEnrgy.Active(_value);

        unLimitEnergy.ActiveUnLimit((int)dataEnergy.unLimitEnrgy.timer);

        if (a_ActiveUnLimitEnergy != null)
        {
            a_ActiveUnLimitEnergy();
        }
    }
    /// <summary>
    /// Clears the saved flag before notifying listeners, so they already see unlimited energy as
    /// off.
    /// </summary>
    public void EndTimerUnLimitEnergy(int _NumberRun)
    {
        dataEnergy.unLimitEnrgy.DeActive();
        if (a_EndTimerUnLimitEnergy != null)
        {
            a_EndTimerUnLimitEnergy(_NumberRun);
        }
    }
    public void ShowTimerUnLimitEnergy(string _s_Showtimer)
    {
        if (a_ShowTimerUnlimitEnergy != null)
        {
            a_ShowTimerUnlimitEnergy(_s_Showtimer);
        }
    }
    public DataEnergy ReturnDataEnergy() => dataEnergy;
}
