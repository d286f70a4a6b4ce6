/*
 * Drives the energy widget: a full or not-full state, a refill countdown and a buy panel.
 * LoadingBeforeStartGame reads the refill period from EnergyManager data. It then starts the timer
 * with three callbacks: one grants energy, one shows the countdown text on this widget and on the
 * buy panel, and one caches the remaining time. The plus button opens the buy panel. A purchase
 * from that panel is passed to EnergyManager, and a gem shortage is raised again as
 * a_DonotHaveGemWhenBuy. CheckFull runs after every energy change.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ShowerEnergy : MonoBehaviour
{
    private EnergyManager energyManager { get { return EnergyManager.Instance; } }
    public Timer timer;
    public Text txt_timer;
    [SerializeField] private GameObject objFull;
    [SerializeField] private GameObject objDontFull;
    [SerializeField] private Clickable_Ui clickable_Ui_Plus;
    [SerializeField] private ShowerInfoBuyEnergy showerInfoBuyEnergy;
    private int timeCache;
    /// <summary>
    /// Raised when the buy panel reports too few gems, so that outer screens can respond.
    /// </summary>
    public event System.Action a_DonotHaveGemWhenBuy;

    private void OnEnable()
    {
        CheckFull();
        // Handlers are added here and removed in OnDisable, so each enable keeps one subscription
        // per event.
        showerInfoBuyEnergy.a_buyEnergy += BuyEnergy;
        showerInfoBuyEnergy.a_DonotHaveGemForBuy += DonotHaveGemForBuyEnergy;
        clickable_Ui_Plus.a_onClick += OnClickPlus;
    }



    private void OnDisable()
    {
        showerInfoBuyEnergy.a_buyEnergy -= BuyEnergy;
        clickable_Ui_Plus.a_onClick -= OnClickPlus;
        showerInfoBuyEnergy.a_DonotHaveGemForBuy -= DonotHaveGemForBuyEnergy;
    }

    public void LoadingBeforeStartGame()
    {
        SetInfoTimer();

        timer.InitHour(RunEndTimer, null, ShowTimer, SetTimeCache);

        showerInfoBuyEnergy.LoadingBeforeStartGame();

    }
    public void LoadingBeforeEndGame()
    {
        showerInfoBuyEnergy.LoadingBeforeEndGame();
    }
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }

    public void SetInfoTimer()
    {
        timer.SetInformationPeriodSecond(energyManager.dataEnergy.timeGetAEnergy);
    }

    public void RunEndTimer(int _numberRun)
    {
        energyManager.RunEndTime(_numberRun);
        CheckFull();
    }

    public void ShowTimer(string _timeCache)
    {
        showerInfoBuyEnergy.SetTimer(_timeCache);
        txt_timer.text = _timeCache;
    }

    public void SetTimeCache(int _timeCache)
    {
        timeCache = _timeCache;
    }
    public void OnClickPlus()
    {
        SetInfoBuyEnergy(energyManager.dataEnergy);
    }
    public void SetInfoBuyEnergy(DataEnergy _dataEnergy)
    {
        showerInfoBuyEnergy.SetInformation(_dataEnergy);
    }

    public void BuyEnergy()
    {
        energyManager.BuyEnergy();
        CheckFull();
    }
    public void DonotHaveGemForBuyEnergy()
    {
        a_DonotHaveGemWhenBuy?.Invoke();
    }

    public void CheckFull()
    {
        // Without a currency manager the method returns early, and both state objects keep
        // whatever visibility they already had.
        if (CurrencyManager.Instance == null)
            return;

        // The widget counts as full once the energy currency's current count reaches capacity:
        // with capacity 5, a count of 5 shows objFull and a count of 4 shows objDontFull.
        if (CurrencyManager.Instance != null && energyManager != null && CurrencyManager.Instance.GetCurrency(energyManager.dataEnergy.currencyName).nowCount >= energyManager.dataEnergy.ReturnCapacity())
        {
            objDontFull.SetActive(false);
            objFull.SetActive(true);
        }
        else
        {
            objDontFull.SetActive(true);
            objFull.SetActive(false);
        }
    }

    public void DonotHaveEnergyforStart()
    {
        showerInfoBuyEnergy.SetInformation(energyManager.dataEnergy);
    }
}
