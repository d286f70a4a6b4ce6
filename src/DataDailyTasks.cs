/*
 * Holds the tuning data for daily tasks as a ScriptableObject asset that is loaded on demand from
 * Resources: the task pool, the per-task reward, the replacement costs and the big-reward choices.
 * Task progress and the replacement step live in PlayerPrefs rather than in the asset, so they
 * persist across sessions.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Newtonsoft.Json;

[CreateAssetMenu(menuName = "DataBase/DataDailyTask")]
public class DataDailyTasks : ScriptableObject
{
    public enum TypedailyTask
    {
        UseNumberPowerUpsAndBooster,
        GetNumberHappies,
        CompleteNumberSuccessfulMissionsInARow,
        DoNumberMission,
        UpgradeOneItem,
        GetNumberKeis,
        GetNumberCoins,
        GetSpecialUnit
    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Refrence
    //::::::::::::::::::::::::::::::::::::::::
    private static DataDailyTasks _refrence;

    public static DataDailyTasks Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = Resources.Load<DataDailyTasks>("DailyTask/DataDailyTasks");
            }

            return _refrence;
        }
    }
    /// <summary>
    /// The index into change used by the next replacement; kept in PlayerPrefs, so every copy of
    /// the asset shares it.
    /// </summary>
    public int indexChange
    {
        get { return PlayerPrefs.GetInt("IndexXhangeDailyTask", 0); }
        set { PlayerPrefs.SetInt("IndexXhangeDailyTask", value); }
    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Value
    //::::::::::::::::::::::::::::::::::::::::
    public int timeRefresh;
    public int numberDailyTasks;
    public int CountDoTask_BigReward;
    public DataTasks dataTasks;
    public CurrencyManager.CurrencyNeeded reward;
    public List<CurrencyManager.CurrencyNeeded> change;
    public List<InfoDailyTask> infoDailyTasks;
    public List<InfoSprite> infoSprites;
    /// <summary>
    /// Picks one big-reward entry at random; the list needs at least one entry, since an empty list
    /// yields index 0 and the lookup throws.
    /// </summary>
    public CurrencyManager.CurrencyNeeded GetReward()
    {
        var _num = UnityEngine.Random.Range(0, dataTasks.listRewardsDoAllTasks.Count);
        Debug.Log("TypeCurrency===" + dataTasks.listRewardsDoAllTasks[_num].currencyNeeded.type);
        return (dataTasks.listRewardsDoAllTasks[_num].currencyNeeded);
    }
    #region class&enum
    [Serializable]
    public class DataTasks
    {
        public int NumberTasks;
        public List<RewardForDoNumberTask> listRewardsDoAllTasks;
        [Serializable]
        public class RewardForDoNumberTask
        {
            public CurrencyManager.CurrencyNeeded currencyNeeded;
        }
    }
    [Serializable]
    public class InfoDailyTask
    {
        public string description;
        public DataDailyTasks.TypedailyTask typeDailyTask;
        public int targetValue;
        /// <summary>
        /// Left out of the JSON that DailyTaskManager saves. The key is built from the type, so
        /// tasks of the same type share one counter, and a task redrawn later finds its old value
        /// unless GetInfoDailyTask zeroes it.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int nowValue
        {
            get { return PlayerPrefs.GetInt("nowValueDailyTask" + typeDailyTask); }
            set { PlayerPrefs.SetInt("nowValueDailyTask" + typeDailyTask, value); }
        }
        [Header("->NeedLevel")]
        public bool IsNeedLevel;
        public int indexNeedSection;
        public System.Collections.Generic.List<CityType> openInCities;
        public System.Collections.Generic.List<CityType> closedInCities;
    }

    [Serializable]
    public class InfoSprite
    {
        public DataDailyTasks.TypedailyTask typeDailyTask;
        public Sprite sptiteItem;
    }
    #endregion

}
