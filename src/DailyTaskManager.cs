/*
 * Keeps a saved set of daily tasks. It draws tasks at random from the data asset's pool, saves
 * them as JSON in PlayerPrefs, reloads them into loadListInfoDailyTask and hands entry i to item
 * i. AllDailyTasks is the pool of types not yet drawn, so it is rebuilt and pruned before new
 * draws. Progress reports go to the items whose task type matches. Collecting a task pays its
 * reward and advances a counter; once that counter reaches the data's NumberTasks, one big reward
 * is paid. Replacing a task costs a video first and then currencies from the data's change list.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

public class DailyTaskManager : MonoBehaviour
{
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Reffrence
    //::::::::::::::::::::::::::::::::::::::::
    private static DailyTaskManager _refrence;
    /// <summary>
    /// Returns the instance set in Awake, or searches the scene when read before any Awake has run.
    /// </summary>
    public static DailyTaskManager Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<DailyTaskManager>();
            }
            return _refrence;
        }
    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== numberData
    //::::::::::::::::::::::::::::::::::::::::
    [SerializeField] DataDailyTasks dataDailyTasks = null;
    public List<DataDailyTasks.InfoDailyTask> selectedDailyTask = new List<DataDailyTasks.InfoDailyTask>();
    [SerializeField] List<ItemDailyTask> itemDailyTasks = null;
    public List<DataDailyTasks.InfoDailyTask> AllDailyTasks = new List<DataDailyTasks.InfoDailyTask>();

    private int numberDailyTasks { get { return dataDailyTasks.numberDailyTasks; } }
    /// <summary>
    /// The counters below are read from and written to PlayerPrefs on every access, so they survive
    /// restarts; indexDoTask counts collected tasks in the current set.
    /// </summary>
    private int indexDoTask
    {
        get
        {
            return PlayerPrefs.GetInt("IndexDoDailyTask", 0);
        }

        set
        {
            PlayerPrefs.SetInt("IndexDoDailyTask", value);
        }
    }
    private int IndexRunGame
    {
        get
        {
            return PlayerPrefs.GetInt("IndexRunGame", 0);
        }

        set
        {
            PlayerPrefs.SetInt("IndexRunGame", value);
        }
    }
    /// <summary>
    /// Zero until the current set's big reward is paid; DoAllTasks raises it and a new selection
    /// clears it.
    /// </summary>
    private int indexUseBigReward
    {
        get
        {
            return PlayerPrefs.GetInt("IndexUseBigReward", 0);
        }

        set
        {
            PlayerPrefs.SetInt("IndexUseBigReward", value);
        }
    }
    public CurrencyManager.CurrencyNeeded currencyNeeeded;
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Actions
    //::::::::::::::::::::::::::::::::::::::::
    public event System.Action<DataDailyTasks.TypedailyTask> a_AddNowValue;
    public event System.Action<DataDailyTasks.TypedailyTask> a_ZeroNowValue;
    public event System.Action a_ChangeAllItems;
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Loading
    //::::::::::::::::::::::::::::::::::::::::
    private void Awake()
    {
        _refrence = this;
    }
    void Start()
    {
   
    }
    /// <summary>
    /// Creates a new set only when nothing is stored, and passes refresh off so each item keeps its
    /// saved full and collected flags; item i takes entry i, so the list needs at least as many
    /// entries as there are items.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        LoadListInfoDataFromJson(true);
        for (int i = itemDailyTasks.Count - 1; i >= 0; i--)
        {

            itemDailyTasks[i].SetInformation(dataDailyTasks, loadListInfoDailyTask[i],false);
        }
        for (int i = itemDailyTasks.Count - 1; i >= 0; i--)
        {
            itemDailyTasks[i].LoadingBeforeStartGame();
        }
    }
    public void LoadingBeforeEndGame()
    {
 
        for (int i = itemDailyTasks.Count - 1; i >= 0; i--)
        {

            itemDailyTasks[i].LoadingBeforeEndGame();
        }
    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== DailyTask
    //::::::::::::::::::::::::::::::::::::::::
    public void changeAllItem_SelectNumberDailyTasks()
    {
        // Starts a new set: reopens the big reward, refills the pool, rolls the big reward and
        // draws numberDailyTasks tasks, each removed from the pool, so a type repeats only if the
        // pool runs out. Saving before reloading matters: the reload finds the stored JSON, prunes
        // the drawn types and does not call back here. Items get refresh on, which clears their
        // flags, and the collected counter restarts at zero.
        if (a_ChangeAllItems != null)
        {
            a_ChangeAllItems();
        }
        indexUseBigReward = 0;
        selectedDailyTask.Clear();
        AllDailyTasks.Clear();
        AllDailyTasks.AddRange(dataDailyTasks.infoDailyTasks);
        currencyNeeeded = dataDailyTasks.GetReward();
        for (int i = 0; i < numberDailyTasks; i++)
        {
            // Resets the replacement step so the next replacement in this set takes the video path
            // again.
            dataDailyTasks.indexChange = 0;
            selectedDailyTask.Add(GetInfoDailyTask());
        }
        SaveDataDailyTask(selectedDailyTask);
        LoadListInfoDataFromJson(true);
        for (int i = itemDailyTasks.Count - 1; i >= 0; i--)
        {

            itemDailyTasks[i].SetInformation(dataDailyTasks, loadListInfoDailyTask[i],true);
        }
        indexDoTask = 0;
    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== DataDailyTsesk
    //::::::::::::::::::::::::::::::::::::::::
    public void SaveDataDailyTask(List<DataDailyTasks.InfoDailyTask> _listSave)
    {
        string jsonDate = JsonConvert.SerializeObject(_listSave);
        PlayerPrefs.SetString("InfoDailyTask", jsonDate);
    }

    /// <summary>
    /// Rebuilds the pool from the asset when asked to or when it is empty; with _checkAllInfo
    /// false, a pool already shrunk by earlier draws is kept.
    /// </summary>
    public List<DataDailyTasks.InfoDailyTask>  ReturnListDataDailyTask(bool _checkAllInfo)
    {


        if (_checkAllInfo)
        {
            AllDailyTasks.Clear();
            AllDailyTasks.AddRange(dataDailyTasks.infoDailyTasks);
        }
        else if(AllDailyTasks.Count <= 0)
        {
            AllDailyTasks.Clear();
            AllDailyTasks.AddRange(dataDailyTasks.infoDailyTasks);
        }
       


        // An empty stored string, as before any save, means no set exists yet, so one is drawn;
        // that call saves and then re-enters here with the string filled in.
        if (PlayerPrefs.GetString("InfoDailyTask") == string.Empty)
        {
            changeAllItem_SelectNumberDailyTasks();
        }
        else
        {
           
            // nowValue is left out of the JSON and kept in PlayerPrefs by type, so progress comes
            // back through the type, not through this string.
            selectedDailyTask = JsonConvert.DeserializeObject<List<DataDailyTasks.InfoDailyTask>>(PlayerPrefs.GetString("InfoDailyTask"));
            // Removes each type already in the set from the pool, e.g. a pool of 8 with 3 chosen
            // leaves 5 for later draws.
            for (int i = AllDailyTasks.Count - 1; i >= 0; i--)
            {
                for (int j = selectedDailyTask.Count - 1; j >= 0; j--)
                {
                    if(AllDailyTasks[i].typeDailyTask == selectedDailyTask[j].typeDailyTask)
                    {
                        AllDailyTasks.RemoveAt(i);
                        break;
                    }
                }

            }
        }
        return selectedDailyTask;
    }
    public List<DataDailyTasks.InfoDailyTask> loadListInfoDailyTask;
    /// <summary>
    /// Builds a new list each time, so items set from it hold these new objects, and the reference
    /// checks against _info further down match only them.
    /// </summary>
    public void LoadListInfoDataFromJson(bool _checkAllInfo)
    {
        loadListInfoDailyTask = new List<DataDailyTasks.InfoDailyTask>();
        loadListInfoDailyTask.AddRange(ReturnListDataDailyTask(_checkAllInfo));
    }
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so a pool of 5 gives indexes 0 to 4. The
    /// drawn task leaves the pool and its saved progress is zeroed so it starts fresh; an empty
    /// pool is refilled first.
    /// </summary>
    public DataDailyTasks.InfoDailyTask GetInfoDailyTask()
    {
        if(AllDailyTasks.Count <= 0)
        {
            AllDailyTasks.AddRange(dataDailyTasks.infoDailyTasks);
        }
        var _num = Random.Range(0, AllDailyTasks.Count);
        AllDailyTasks[_num].nowValue = 0;
        DataDailyTasks.InfoDailyTask _info = AllDailyTasks[_num];
        AllDailyTasks.RemoveAt(_num);
        return (_info);
    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Change
    //::::::::::::::::::::::::::::::::::::::::
    public event System.Action<bool> a_IsSucceedRefresh;

    /// <summary>
    /// While indexChange is 0 the cost is a video, and the callback is also stored in
    /// a_IsSucceedRefresh, replacing any earlier one. After that the cost is change[indexChange],
    /// and a failed currency check shows the no-gem message. The callback gets true only when the
    /// task was replaced.
    /// </summary>
    public void ChangeDailyTask(System.Action<bool> _a_isSucceedRefresh, DataDailyTasks.InfoDailyTask _info)
    {
        if (dataDailyTasks.indexChange == 0)
        {
            a_IsSucceedRefresh = _a_isSucceedRefresh;
            VidioManager.Instance.PlayVideo((r) => {
                if (r)
                {
                   
                    SuccessfulChange(_a_isSucceedRefresh, _info);
                }
                else
                {
                    _a_isSucceedRefresh(false);
                }

            });
        }
        else
        {
            if (CurrencyManager.Instance.CheckCount(dataDailyTasks.change[dataDailyTasks.indexChange], true))
            {
                CurrencyManager.Instance.UseCurrency(dataDailyTasks.change[dataDailyTasks.indexChange]);
                SuccessfulChange(_a_isSucceedRefresh, _info);
            }
            else
            {
                Core.Instance.SetActiveMassageDonotHaveGem(true);
                _a_isSucceedRefresh(false);
            }
        }
    }
    /// <summary>
    /// Advances the replacement step and holds it at the last entry of change, e.g. with three
    /// entries the steps go 0, 1, 2, 2; then swaps the old task for a new draw and reports success.
    /// </summary>
    public void SuccessfulChange(System.Action<bool> _a_isSucceedRefresh, DataDailyTasks.InfoDailyTask _info)
    {
        dataDailyTasks.indexChange++;

        if (dataDailyTasks.indexChange >= dataDailyTasks.change.Count)
        {
            dataDailyTasks.indexChange = dataDailyTasks.change.Count - 1;
        }
        if (AllDailyTasks.Count <= 0)
        {
            AllDailyTasks.AddRange(dataDailyTasks.infoDailyTasks);
        }
        ChangeInfoDailyTaskInSelectedList(_info, GetInfoDailyTask());
        for (int i = itemDailyTasks.Count - 1; i >= 0; i--)
        {
            if (itemDailyTasks[i].ReturnInfo() == _info)
            {
                itemDailyTasks[i].SetInformation(dataDailyTasks, loadListInfoDailyTask[loadListInfoDailyTask.Count - 1],true);
                break;
            }
        }
        _a_isSucceedRefresh(true);
    }
    /// <summary>
    /// Saves the swapped set and reloads without rebuilding the pool, so earlier draws stay
    /// removed.
    /// </summary>
    public void ChangeInfoDailyTaskInSelectedList(DataDailyTasks.InfoDailyTask _oldInfo, DataDailyTasks.InfoDailyTask _newInfo)
    {
        for (int i = selectedDailyTask.Count - 1; i >= 0; i--)
        {
            if (selectedDailyTask[i].typeDailyTask == _oldInfo.typeDailyTask)
            {
                selectedDailyTask[i] = _newInfo;
                break;
            }
        }
        SaveDataDailyTask(selectedDailyTask);
        LoadListInfoDataFromJson(false);
        for (int i = itemDailyTasks.Count - 1; i >= 0; i--)
        {
            // Reference match: only the item holding the old object is updated, taking the
            // reloaded entry at its own index.
            if (itemDailyTasks[i].ReturnInfo() == _oldInfo)
            {
                itemDailyTasks[i].SetInformation(dataDailyTasks, loadListInfoDailyTask[i],true);
            }
        }
    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Mission
    //::::::::::::::::::::::::::::::::::::::::
    public void AddDailyTask(DataDailyTasks.TypedailyTask _typeDailyTask, int _count)
    {
        // Adds progress to each item whose task has this type; items with no task yet are skipped.
        for (int i = itemDailyTasks.Count - 1; i >= 0; i--)
        {
            if (itemDailyTasks[i].ReturnInfo() != null)
            {
                if (itemDailyTasks[i].ReturnInfo().typeDailyTask == _typeDailyTask)
                {
                    itemDailyTasks[i].AddDailyTask(_count);
                }
            }

        }
    }
    /// <summary>
    /// Items that already reached their target keep their progress; see
    /// ItemDailyTask.ZeroDailyTask.
    /// </summary>
    public void ZeroDailyTask(DataDailyTasks.TypedailyTask _typeDailyTask)
    {
        for (int i = itemDailyTasks.Count - 1; i >= 0; i--)
        {
            if (itemDailyTasks[i].ReturnInfo().typeDailyTask == _typeDailyTask)
            {
                itemDailyTasks[i].ZeroDailyTask();
            }
        }
    }

    public void ArriveTargetValue()
    {

    }
    public void OnClickRefresh(System.Action<bool> _a_IsSucceedRefresh, DataDailyTasks.InfoDailyTask _info)
    {
        ChangeDailyTask(_a_IsSucceedRefresh, _info);
    }
    /// <summary>
    /// Pays the asset's fixed per-task reward, counts one more collected task toward the big reward
    /// and marks the matching item collected; a null task does nothing.
    /// </summary>
    public void OnClickCollect(DataDailyTasks.InfoDailyTask _info,Transform _trStartShowReward, Transform _trParent)
    {
        if (_info != null)
        {
            CurrencyManager.Instance.AddCurrency(dataDailyTasks.reward, true, true, _trStartShowReward, _trParent, true);
            AddTasks();
            for (int i = itemDailyTasks.Count - 1; i >= 0; i--)
            {
                if (itemDailyTasks[i].ReturnInfo() == _info)
                {
                    itemDailyTasks[i].OnClickCollect();
                    break;
                }
            }
        }
    }


    public void AddTasks()
    {
        indexDoTask++;
    }
    public bool CheckFullTasks()
    {
        if (indexDoTask >= dataDailyTasks.dataTasks.NumberTasks)
        {
            return (true);
        }
        else
        {
            return (false);
        }
    }
    public void OnClickRewardDailyTask(Transform _trReward, Transform _trParentShowReward)
    {
        if (indexDoTask >= dataDailyTasks.dataTasks.NumberTasks)
        {
            DoAllTasks(_trReward, _trParentShowReward);
        }
    }

    /// <summary>
    /// Pays at most once per set, since indexUseBigReward stays above zero until a new set starts.
    /// A rolled reward whose count is zero is rolled again, up to 50 more times.
    /// </summary>
    public void DoAllTasks(Transform _trReward, Transform _trParentShowReward)
    {

        if (indexUseBigReward == 0)
        {
            indexUseBigReward++;

            for (int i = 50; currencyNeeeded.count == 0 && i > 0; i--)
            {
                currencyNeeeded = dataDailyTasks.GetReward();
            }

            CurrencyManager.Instance.AddCurrency(currencyNeeeded, true, true, _trReward, _trParentShowReward, true);

        }
    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Return
    //::::::::::::::::::::::::::::::::::::::::
    
    public List<ItemDailyTask> ReturnItemsDailyTask()
    {
        return itemDailyTasks;
    }
    public DataDailyTasks ReturnDataDailytask()
    {
        return dataDailyTasks;
    }
    public int ReturnIndexDoTask()
    {
        return indexDoTask;
    }

    /// <summary>
    /// On success advances the replacement step, then passes the result to the callback stored by
    /// ChangeDailyTask, if one is stored.
    /// </summary>
    public void PlayVideo(bool _bool)
    {
        if (_bool)
        {
            dataDailyTasks.indexChange++;
        }
        if(a_IsSucceedRefresh!= null)
        {
            a_IsSucceedRefresh(_bool);
        }
    }
}
