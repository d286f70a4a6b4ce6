/*
 * Runs a timed refill that grants a currency. A Timer started in LoadingBeforeStartMenu reports
 * the remaining time through SetTimeCache and ShowerTime, and calls RunEndTime when the period
 * ends; that sets the persisted endTime to 1 and switches the shower to its collect state.
 * Collecting, through the get button or by paying in the skip panel, adds currency up to the
 * current capacity tier, resets the timer and returns to the waiting state. The shower's button
 * events are hooked in LoadingBeforeStartMenu and unhooked in LoadingBeforeEndMenu, so the two
 * must be called in pairs.
 */
using UnityEngine;


public class Menu_PowerUp_WaterBottle : MonoBehaviour
{
    [SerializeField] Timer timer;
    [SerializeField] DataWaterBattle dataWaterBottle;
    [Header("Shower")]
    [SerializeField] Menu_PowerUp_ShowerWaterBottle shower;


    /// <summary>
    /// Stored under one key that every instance shares; RunEndTime raises it on each call.
    /// </summary>
    private int firstTimeRun
    {
        get { return PlayerPrefs.GetInt("FirstTimeRun", 0); }
        set { PlayerPrefs.SetInt("FirstTimeRun", value); }
    }
    private int endTime
    {
        // The key includes the GameObject name, so each differently named object keeps its own
        // flag: 0 while the period runs, 1 once it has ended.
        get { return PlayerPrefs.GetInt("EndTime" + name, 0); }
        set { PlayerPrefs.SetInt("EndTime" + name, value); }
    }

    #region Const
    public CurrencyManager.CurrencyName currencyName;
    public bool pickingUp;
    #endregion Const

    #region Variables
    private int timeCache;
    private string stringShowTimer;
    #endregion Variables

    private void OnEnable()
    {
        shower.a_OnClickIcon += OnClickIcon;
    }
    private void OnDisable()
    {
        shower.a_OnClickIcon -= OnClickIcon;

    }

    #region Events
    public void LoadingBeforeStartMenu()
    {
        if (endTime == 0)
        {
            //isn't end
            SetActiveObjGet(false);
            SetActiveGetButton(false);
            SetActiveSkipButton(true);
        }
        else if (endTime == 1)
        {
            //end
            SetActiveObjGet(true);
            SetActiveGetButton(true);
            SetActiveSkipButton(false);
        }

        //set information

        shower.ShowCapecity(dataWaterBottle.dataCapacities[dataWaterBottle.indexDataCapecity].Capecity);
        shower.a_OnClickGetButton += OnClickGetButton;
        shower.a_OnClickUpGradeButton += OnClickUpGrade;
        SetInformationTimer();
        shower.a_OnClickGemInSkipPanel += OnClickSkipGemInSkipPanel;
        
        // Callbacks: RunEndTime when the period ends, ShowerTime for the time text and
        // SetTimeCache for the remaining count; the third argument is null.
        timer.InitHour(RunEndTime, ShowerTime, null, SetTimeCache);
        shower.LoadingBeforeStartMenu();
        SetInfo(dataWaterBottle);

    }

    public void LoadingBeforeEndMenu()
    {
        shower.a_OnClickGetButton -= OnClickGetButton;
        shower.a_OnClickUpGradeButton -= OnClickUpGrade;
        shower.a_OnClickGemInSkipPanel -= OnClickSkipGemInSkipPanel;
        shower.LoadingBeforeEndMenu();

    }
    
    #endregion Events

    #region Actions
    public void SetInfo(DataWaterBattle _dataWaterBattle)
    {
        shower.SetInfo(_dataWaterBattle);
    }

    public void OnClickIcon()
    {
        // Recomputed on each icon click from the last value SetTimeCache stored. timeCache / 60 is
        // integer division, so the remainder is dropped before the float math: with unitMinute 1
        // and amountCurrencyPerMinute 3, a timeCache of 150 gives 2 * 3 = 6.
        float skipCost = timeCache / 60 * 1.0f / dataWaterBottle.dataSkips.unitMinute * 1.0f * dataWaterBottle.dataSkips.amountCurrencyPerMinute;

        dataWaterBottle.dataSkips.countCurrency = Mathf.FloorToInt(skipCost);
    }

    public void CheckActiveShower(int _indexTutorial)
    {
        print("_indexTutorial=="+_indexTutorial);
        // Tutorial indexes below 23 hide the shower; 23 and above show it.
        if (_indexTutorial < 23)
        {
            shower.SetActive(false);
        }
        else
        {
            shower.SetActive(true);
        }

    }

    public void SetInformationTimer()
    {
        timer.SetInformationPeriodSecond(dataWaterBottle.timeFill);
        
    }
    public void SetTimeCache(int _timeCache)
    {
        timeCache = _timeCache;
        // The text passed along is whatever the latest ShowerTime call stored, not a string built
        // from this value.
        shower.ShowTimer(timeCache, stringShowTimer);
    }

    public void SetActiveObjGet(bool _bool)
    {
        shower.SetActiveObjGet(_bool);
    }

    public void SetActiveGetButton(bool _bool)
    {
        shower.SetActiveGetButton(_bool);
    }

    public void OnClickGetButton()
    {
        SetActiveObjGet(false);
        SetActiveGetButton(false);
        SetActiveSkipButton(true);
        pickingUp = true;
        // Back to the waiting state: the timer cache is cleared and endTime is persisted as 0
        // before the currency is added.
        timer.ResetTimeCache();
        endTime = 0;
        Add();

    }

    public void SetActiveSkipButton(bool _bool)
    {
        shower.SetActiveSkipButton(_bool);
    }

    public void OnClickUpGrade()
    {
        // The price comes from the current tier; after payment the index moves to the next
        // dataCapacities entry and that capacity is shown.
        if (CurrencyManager.Instance.CheckCount(dataWaterBottle.dataCapacities[dataWaterBottle.indexDataCapecity].currencyNeeded, true))
        {
            CurrencyManager.Instance.UseCurrency(dataWaterBottle.dataCapacities[dataWaterBottle.indexDataCapecity].currencyNeeded);
            dataWaterBottle.indexDataCapecity++;
            shower.ShowCapecity(dataWaterBottle.dataCapacities[dataWaterBottle.indexDataCapecity].Capecity);
        }

    }
    public void Add()
    {

        int unit = 0;
        // Adds only while below the current tier's capacity and never past it. With capacity 10, a
        // count of 8 and valueAdd 5, 8 + 5 exceeds 10, so unit is 10 - 8 = 2. At or above capacity
        // nothing is added.
        if (CurrencyManager.Instance.GetCurrency(currencyName).nowCount < dataWaterBottle.dataCapacities[dataWaterBottle.indexDataCapecity].Capecity)
        {
            //checking could we add to total count or not
            if (CurrencyManager.Instance.GetCurrency(currencyName).nowCount + dataWaterBottle.valueAdd > dataWaterBottle.dataCapacities[dataWaterBottle.indexDataCapecity].Capecity)
            {
                unit = dataWaterBottle.dataCapacities[dataWaterBottle.indexDataCapecity].Capecity - CurrencyManager.Instance.GetCurrency(currencyName).nowCount;
            }
            else
            {
                unit = dataWaterBottle.valueAdd;
            }
            CurrencyManager.Instance.AddCurrency(currencyName, unit);

        }

    }
    #endregion Actions

    #region Skip

    public void OnClickSkipGemInSkipPanel()
    {
        // Charges the price OnClickIcon last set, then runs the same collect path as the get
        // button and closes the skip panel.
        if (CurrencyManager.Instance.CheckCount(dataWaterBottle.dataSkips.currencyName, dataWaterBottle.dataSkips.countCurrency))
        {
            CurrencyManager.Instance.UseCurrency(dataWaterBottle.dataSkips.currencyName, dataWaterBottle.dataSkips.countCurrency);
            dataWaterBottle.indexDataSkip++;
            OnClickGetButton();
            SetActiveSkipPanel(false);
        }
    }

    public void SetActiveSkipPanel(bool _bool)
    {
        shower.SetActiveSkipPanel(_bool);
    }
    #endregion Skip

    public void RunEndTime(int _numberRun)
    {
        // While the shared counter is still 0, the ended state is applied even if endTime is
        // already 1; later calls apply it only when endTime is 0.
        if (firstTimeRun == 0)
        {
            endTime = 1;
            pickingUp = false;
            SetActiveObjGet(true);
            SetActiveGetButton(true);
            SetActiveSkipButton(false);

        }
        else
        {
            if (endTime == 0)
            {
                endTime = 1;
                pickingUp = false;
                SetActiveObjGet(true);
                SetActiveGetButton(true);
                SetActiveSkipButton(false);

            }
        }
        firstTimeRun++;
    }
    public void ShowerTime(string _timeCache)
    {
        // Only stores the text; it reaches the shower on the next SetTimeCache call.
        stringShowTimer = _timeCache;
    }
}
