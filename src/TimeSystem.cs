/*
 * Stores a timestamp per key in PlayerPrefs as JSON and checks whether timeFill seconds have
 * passed since then. When they have, CheckTime fires the callback and restamps the key to now, so
 * the next interval counts from that moment. A missing key defaults to DateTime.Now, so a first
 * check usually finds almost no time passed.
 */
using Newtonsoft.Json;
using MidaLia;
using System;
using UnityEngine;

public class TimeSystem : MonoBehaviour
{
    public int timeFill;

    public DateTime oldTime;
    public string s_OldTime;
    public DateTime newDateTime;
    public void SaveOldTime(string _nameSaveTime)
    {
        oldTime = MidaLia.Time.Instance.GetNow();
        s_OldTime = JsonConvert.SerializeObject(oldTime);
        PlayerPrefs.SetString("Time" + _nameSaveTime, s_OldTime);

    }

    public void CheckTime(string _nameSaveTime,System.Action _a_RunEndTimeFill)
    {
        oldTime = JsonConvert.DeserializeObject<DateTime>(PlayerPrefs.GetString("Time" + _nameSaveTime, JsonConvert.SerializeObject(DateTime.Now)));
        newDateTime = MidaLia.Time.Instance.GetNow();
        if ((newDateTime - oldTime).TotalSeconds >= timeFill)
        {
            if(_a_RunEndTimeFill != null)
            _a_RunEndTimeFill();
            SaveOldTime(_nameSaveTime);
        }
    }
    public void ShowTimer(string _nameSaveTime)
    {
        oldTime = JsonConvert.DeserializeObject<DateTime>(PlayerPrefs.GetString("Time" + _nameSaveTime, JsonConvert.SerializeObject(DateTime.Now)));
        newDateTime = MidaLia.Time.Instance.GetNow();
        TimeSpan ts = newDateTime - oldTime;
    }
}
