/*
 * Tracks one displayed task. It holds the task info given by DailyTaskManager, adds or clears
 * progress, and keeps a full flag (target reached) and a collected flag. Both flags are stored in
 * PlayerPrefs under keys built from the GameObject's name, so items need distinct names or they
 * share flags.
 */
using UnityEngine;

public class ItemDailyTask : MonoBehaviour
{
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Data
    //::::::::::::::::::::::::::::::::::::::::
    #region Data
    public DataDailyTasks dataDailyTask;
    public DataDailyTasks.InfoDailyTask info;
    private bool full
    {
        get
        {
            return (PlayerPrefs.GetInt("FullItemDailyTask" + transform.name, 0) == 1);
        }
        set
        {
            int _value;
            if (value)
            {
                _value = 1;
            }
            else
            {
                _value = 0;
            }
            PlayerPrefs.SetInt("FullItemDailyTask" + transform.name, _value);
        }
    }
    private bool collect
    {
        get
        {
            return (PlayerPrefs.GetInt("collectItemDailyTask" + transform.name, 0) == 1);
        }
        set
        {
            int _value;
            if (value)
            {
                _value = 1;
            }
            else
            {
                _value = 0;
            }
            PlayerPrefs.SetInt("collectItemDailyTask" + transform.name, _value);
        }
    }
   #endregion
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Loading
    //::::::::::::::::::::::::::::::::::::::::
    public void LoadingBeforeStartGame()
    {

    }
    public void LoadingBeforeEndGame()
    {

    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Set_Information
    //::::::::::::::::::::::::::::::::::::::::
    public void SetInformation(DataDailyTasks _dataDailyTask,DataDailyTasks.InfoDailyTask _info,bool _refresh)
    {
        // With _refresh on, both flags are cleared for a new task; either way, full is then
        // recomputed from saved progress.
        dataDailyTask = _dataDailyTask;
        info = _info;
        if (_refresh)
        {
            full = false;
            collect = false;
        }
         CheckFull();
    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Mission
    //::::::::::::::::::::::::::::::::::::::::
    public void AddDailyTask(int _count)
    {

        // Clamps progress at the target, e.g. target 10, progress 8, add 5 gives 13, which is
        // stored as 10 and marked full.
        info.nowValue += _count;

        if (info.nowValue >= info.targetValue)
        {
            info.nowValue = info.targetValue;
            ReciveTargetValue(true);
        }
        else
        {
            ReciveTargetValue(false);
        }
    }
    /// <summary>
    /// Leaves progress alone once the target is reached, so only unfinished tasks lose it.
    /// </summary>
    public void ZeroDailyTask()
    {
        if (full == false)
        {
            info.nowValue = 0;
        }
    }
    public void ReciveTargetValue(bool _bool)
    {
        full = _bool;
    }

    /// <summary>
    /// Compares saved progress with the target, so a target of 0 counts as full at once.
    /// </summary>
    public void CheckFull()
    {
        if (info.nowValue >= info.targetValue)
        {
             ReciveTargetValue(true);
        }
        else
        {
            ReciveTargetValue(false);
        }
    }

    /// <summary>
    /// Only sets the flag; paying the reward and counting it are done by
    /// DailyTaskManager.OnClickCollect.
    /// </summary>
    public void OnClickCollect()
    {
        collect = true;
    }




    public DataDailyTasks.InfoDailyTask ReturnInfo()
    {
        return (info);
    }
    public bool ReturnFull()
    {
        return (full);
    }
    public bool ReturnCollect()
    {
        return (collect);
    }
}
