/*
 * Runs the daily reward cycle. At start it gives the timer its period from the asset and registers
 * callbacks for timer completion and time display, which are re-raised through its own events.
 * Claiming grants the reward at the persisted day index, advances the index, wraps it to 0 after
 * the last reward and saves the timer. The video variant multiplies the reward when the ad reports
 * success and grants the base reward otherwise.
 */
using System;
using UnityEngine;
using static BlackPage;

public class DailyAwardManager : MonoBehaviour
{
    private static DailyAwardManager _refrence;
    [SerializeField] private DataDailyReward dataDailyReward;
    [SerializeField] private Timer timer;

    public static DailyAwardManager Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<DailyAwardManager>();
            }
            return _refrence;
        }
    }
    /// <summary>
    /// a_ReturnTimeCache relays the timer's display string, and a_EndTimer relays the count passed
    /// to RunEndTime.
    /// </summary>
    public event Action<string> a_ReturnTimeCache;
    public event Action<int> a_EndTimer;

    void Awake()
    {
        _refrence = this;
    }
    public void LoadingBeforeStartGame()
    {
        timer.SetInformationPeriodDay(dataDailyReward.timeRefresh_Day);
        timer.SetInformationPeriodSecond(dataDailyReward.timeRefresh_second);
        timer.InitDay(RunEndTime, ShowerTimeCache, null);
    }
    public void LoadingBeforeEndGame()
    {

    }
    /// <summary>
    /// A count above 1 resets the day index to 0, so the reward cycle restarts from the first
    /// reward. A count of 1 keeps the index. Listeners get the count either way.
    /// </summary>
    public void RunEndTime(int _countRun)
    {
        if (_countRun > 1)
        {
            dataDailyReward.indexPassDay = 0;
        }
        if (a_EndTimer != null)
        {
            a_EndTimer(_countRun);
        }
    }
    public void ShowerTimeCache(string _timeCache)
    {
        if (a_ReturnTimeCache != null)
        {
            a_ReturnTimeCache(_timeCache);
        }
    }
    public int ReturnDifferenceDay()
    {
        return timer.ReturnDifferenceNowAndOldDay();
    }
    public void OnClickClaim(Transform _trStartShowReward, Transform _trParentShowReward)
    {
        // Example with 7 rewards: index 6 grants rewards[6], moves to 7, and wraps to 0.
        CurrencyManager.Instance.AddCurrency(dataDailyReward.rewards[dataDailyReward.indexPassDay].currencyNeeded, true, true, _trStartShowReward, _trParentShowReward, true);
        dataDailyReward.indexPassDay++;
        if (dataDailyReward.indexPassDay >= dataDailyReward.rewards.Length)
        {
            dataDailyReward.indexPassDay = 0;
        }
        timer.Save();
    }
    public void OnClickClaimByVideo(Transform _trStartShowReward, Transform _trParentShowReward)
    {
        // Reward and index changes happen inside this callback, once the video manager reports the
        // result.
        VidioManager.Instance.PlayVideo((bool r) =>
        {
            if (r)
            {
                print("trueAds");
                CurrencyManager.CurrencyNeeded reward = dataDailyReward.rewards[dataDailyReward.indexPassDay].currencyNeeded;
                // Example: count 15 with ratio 1.5 gives 22.5, floored to 22.
                CurrencyManager.Instance.AddCurrency(new CurrencyManager.CurrencyNeeded { type = reward.type, count = Mathf.FloorToInt(reward.count * dataDailyReward.ratioRewardByVideo) }, true, true, _trStartShowReward, _trParentShowReward, true);
                dataDailyReward.indexPassDay++;
            }
            else
            {
                print("falseAds");
                CurrencyManager.Instance.AddCurrency(dataDailyReward.rewards[dataDailyReward.indexPassDay].currencyNeeded, true, true, _trStartShowReward, _trParentShowReward, true);
                dataDailyReward.indexPassDay++;
            }
            if (dataDailyReward.indexPassDay >= dataDailyReward.rewards.Length)
            {
                dataDailyReward.indexPassDay = 0;
            }
        });
        // Called outside the callback, so it runs whether or not the video result has arrived yet.
        timer.Save();
    }

    public DataDailyReward ReturnData()
    {
        return dataDailyReward;
    }

    public MainManager.MoodGame ReturnMoodGame()
    {
        return MainManager.Instance.ReturnMoodGame();
    }
}
