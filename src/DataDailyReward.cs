/*
 * Asset with the daily reward settings: refresh period, reward list and video multiplier. The
 * current day index lives in PlayerPrefs, not in the asset.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "DataBase/DataDailyReward")]
public class DataDailyReward : ScriptableObject
{
    public int timeRefresh_second;
    public int timeRefresh_Day;
    public int maxIndex;
    public Reward[] rewards;
    public float ratioRewardByVideo;

    /// <summary>
    /// Defaults to 0 when the key is missing.
    /// </summary>
    public int indexPassDay
    {
        get { return PlayerPrefs.GetInt("IndexPassDay", 0); }
        set { PlayerPrefs.SetInt("IndexPassDay", value); }
    }
    [System.Serializable]
    public class Reward
    {
        public CurrencyManager.CurrencyNeeded currencyNeeded;
    }
}
