/*
 * Counts down repeating periods that also run while the game is closed, by comparing the time from
 * MidaLia.Time with a stamp saved in PlayerPrefs under "OldTime" plus the GameObject name.
 * InitHour or InitDay stores the callbacks, pays out periods missed since the stamp through
 * a_EndTimer, sets the remaining countdown and starts ticking. FixedUpdate then lowers the
 * countdown, reports it as text and as seconds, and runs one more period each time it drops below
 * zero.
 */
using Newtonsoft.Json;
using MidaLia;
using System;
using UnityEngine;

public class Timer : MonoBehaviour
{
    private float timeCash;
    /// <summary>
    /// saveTimeInEnd decides whether each in-game period restamps the saved time: it is true in
    /// hour mode and false in day mode.
    /// </summary>
    private bool checkTime, active,saveTimeInEnd;
    [Header("Second")]
    public int periodSecond;
    [Header("Day")]
    public int periodDay;

    public event System.Action<int> a_EndTimer;
    public event System.Action<string> a_showTimerByHour,a_showTimerWithHour;
    public event System.Action<int> a_timeCache;
    void Start()
    {
        
    }
    private void FixedUpdate()
    {
        if(active == true)
            Calculate();
    }
    private void Awake()
    {
     
    }

    



    public void SetInformationPeriodSecond(int _timePeriod)
    {
        periodSecond = _timePeriod;
    }
    public void InitHour(System.Action<int> _a_EndTime,System.Action<string> _a_showTimeByHour, System.Action<string> _a_showTimeWithHour = null, System.Action<int> _a_timeCache = null)
    {
        a_EndTimer = _a_EndTime;
        a_showTimerByHour = _a_showTimeByHour;
        a_showTimerWithHour = _a_showTimeWithHour;
        a_timeCache = _a_timeCache;
        DateTime CurDateTime =MidaLia.Time.Instance.GetNow();
        // check if there is data and close game time
        if (PlayerPrefs.GetString("OldTime" + this.name) == string.Empty)
            Save();

        DateTime oldTime = JsonConvert.DeserializeObject<DateTime>(PlayerPrefs.GetString("OldTime" + this.name));
        TimeSpan ts = CurDateTime - oldTime;
        // if one hour has already passed, if finish is quiet
        if ((int)(ts.TotalSeconds / periodSecond) > 0)
        {
          // Passing true restamps the saved time to now, so the next launch counts only from this
          // moment.
          RunFunction((int)(ts.TotalSeconds / periodSecond),true);
        }
        // Remainder of the current period. Example: a periodSecond of 3600 and 9000 s away run 2
        // periods and leave 3600 − 1800 = 1800 s.
        timeCash = periodSecond - ((float)ts.TotalSeconds % periodSecond);
        
        saveTimeInEnd = true;
        active = true;


    }
    public void Calculate()
    {
    
        timeCash -= UnityEngine.Time.fixedDeltaTime; // Time.DeltaTime >= 0.02f 
      
        // Both display methods also send the seconds to a_timeCache, so it is called twice per
        // tick.
        ShowTimerTotal(Mathf.FloorToInt(timeCash));
        ShowTimerMinuteAndSecond(Mathf.FloorToInt(timeCash));
        if (timeCash < 0)
        {
            // next hour down
            timeCash = periodSecond;
            RunFunction(1,saveTimeInEnd);
        

        }

    }

    public void SetInformationPeriodDay(int _timePeriod)
    {
        periodDay = _timePeriod;
    }
    public void InitDay(System.Action<int> _a_EndTime, System.Action<string> _a_showTime, System.Action<int> _a_timeCache)
    {
        a_EndTimer = _a_EndTime;
        a_showTimerByHour = _a_showTime;
        a_timeCache = _a_timeCache;
        DateTime CurDateTime = MidaLia.Time.Instance.GetNow(); ;
        // check if there is data and close game time
        if (PlayerPrefs.GetString("OldTime" + this.name) == string.Empty)
            Save();

        DateTime oldTime = JsonConvert.DeserializeObject<DateTime>(PlayerPrefs.GetString("OldTime" + this.name));
        TimeSpan ts = CurDateTime - oldTime;
     
            // Counts whole elapsed days in periodDay steps using integer division, so periodDay
            // must be non-zero. Missed days are run without restamping the saved time.
            if ((ts.Days / periodDay) > 0)
            {
                RunFunction(ts.Days / periodDay,false);
            }
        
        // Uses periodSecond even in day mode, so periodSecond must be set as well.
        timeCash = periodSecond - (float)ts.TotalSeconds;
        // the whole days gone were run above: a new day starts now
        if (timeCash < 0)
            timeCash = periodSecond;

        saveTimeInEnd = false;
        active = true;

    }
    public int ReturnDifferenceNowAndOldDay()
    {
        DateTime CurDateTime = MidaLia.Time.Instance.GetNow(); ;
        // check if there is data and close game time
        if (PlayerPrefs.GetString("OldTime" + this.name) == string.Empty)
            Save();

        DateTime oldTime = JsonConvert.DeserializeObject<DateTime>(PlayerPrefs.GetString("OldTime" + this.name));
        TimeSpan ts = CurDateTime - oldTime;
        
            return ts.Days;
    }
    public void RunFunction(int _countRun, bool _save)
    {
        // a_EndTimer is called without a null check, so one of the Init methods must have set it
        // first.
        a_EndTimer(_countRun);
        if(_save == true)
        Save();
        


    }
    


    public void Save()
    {
        PlayerPrefs.SetString("OldTime" + this.name, JsonConvert.SerializeObject(MidaLia.Time.Instance.GetNow()));

    }
    public void ResetTimeCache()
    {
        timeCash = periodSecond;
    }
    public void ShowTimerTotal(int _timeCash)
    {
        // Example: 3725 s gives 1 h, 2 m and 5 s, shown as "01:02:05"; under an hour, 125 s shows
        // as "02:05".
        int h = _timeCash / 3600;
        int m = (_timeCash % 3600) / 60;
        int s = (_timeCash % 3600) % 60;

        string timeText = String.Empty;
        if (h > 0)
            timeText = string.Format("{0:00}:{1:00}:{2:00}", h, m, s);

        else if (h <= 0)
            timeText = string.Format("{0:00}:{1:00}", m, s);

        if (a_showTimerByHour != null)
            a_showTimerByHour(timeText);

        if (a_timeCache != null)
            a_timeCache(_timeCash);
    }

    public void ShowTimerMinuteAndSecond(int _timeCash)
    {
        int m = (_timeCash % 3600) / 60;
        int s = (_timeCash % 3600) % 60;

        string timeText = String.Empty;
        

            // Hours are dropped here, so 3725 s shows as "02:05".
            timeText = string.Format("{0:00}:{1:00}", m, s);

       if(a_showTimerWithHour != null)
            a_showTimerWithHour(timeText);

        if (a_timeCache != null)
            a_timeCache(_timeCash);
     
    }
}
