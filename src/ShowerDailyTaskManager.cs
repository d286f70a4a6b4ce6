/*
 * Drives the daily task panel. It fills the row views from DailyTaskManager, passes each row's
 * refresh and collect clicks back to it, runs the periodic timer that replaces all tasks, and
 * toggles an indicator when some row is ready to collect. LoadingBeforeStartMenu wires the rows
 * and starts the timer, so it must run before the panel is used; LoadingBeforeEndMenu unwires the
 * rows. The big reward is handled by the ShowerDailyTask_Tasks child, whose reward clicks come
 * back here and are honored only when every task is done.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class ShowerDailyTaskManager : MonoBehaviour
{
    [SerializeField] private Timer timer;
    [SerializeField] private Clickable_Ui clickable_Ui_OnClickIcon;
    [SerializeField] private GameObject objAlamatTajob;

    [SerializeField] private Clickable_Ui clickable_Ui_OnClickExit;
    [SerializeField] private Clickable_Ui clickable_Ui_BlackPage;

    [SerializeField] private List<ShowerItemDailyTask> showItemDailyTasks;
    [SerializeField] private TimerDailyTask timerDailyTask;
    [SerializeField] private GameObject showInfo;

    [SerializeField] private ShowerDailyTask_Tasks tasks;
    [SerializeField] private Transform trParentShowReward;

    private bool succeedRefresh;

    private DailyTaskManager InfoManager => DailyTaskManager.Instance;
    private void OnEnable()
    {
        clickable_Ui_OnClickIcon.a_onClick += OnClickThis;
        clickable_Ui_OnClickExit.a_onClick += OnClickExit;
        clickable_Ui_BlackPage.a_onClick += OnClickExit;
        tasks.a_OnClickReward += OnClickRewardTasks;

        // DailyTaskManager may be absent when this component is enabled, so its hooks are skipped;
        // the child's reward check then has no source and reports false.
        if (InfoManager != null)
        {
            tasks.d_existReward += InfoManager.CheckFullTasks;
            InfoManager.a_ChangeAllItems += ChangeAllItems;
        }
        // Updates the indicator and the reward icon each time this object is enabled.
        CheckActiveReadyCollectDailyTask(SetInfoForCheckActiveCollect());
        tasks.RefreshReward();
    }
    private void OnDisable()
    {
        clickable_Ui_OnClickIcon.a_onClick -= OnClickThis;
        clickable_Ui_OnClickExit.a_onClick -= OnClickExit;
        clickable_Ui_BlackPage.a_onClick -= OnClickExit;
        tasks.a_OnClickReward -= OnClickRewardTasks;


        if (InfoManager != null)
        {
            tasks.d_existReward -= InfoManager.CheckFullTasks;
            InfoManager.a_ChangeAllItems -= ChangeAllItems;
        }
    }
    /// <summary>
    /// Unlike OnEnable, this calls InfoManager without a null check, so DailyTaskManager must exist
    /// by this point.
    /// </summary>
    public void LoadingBeforeStartMenu()
    {
        for (int a = showItemDailyTasks.Count - 1; a >= 0; a--)
        {
            showItemDailyTasks[a].a_OnClickRefresh += OnClickRefresh;
            showItemDailyTasks[a].a_OnClickCollect += OnClickCollect;

            showItemDailyTasks[a].LoadingBeforeStartMenu();
        }
        SetInformationTimer();
        // Hands EndTimer and ShowTimer to the timer as its callbacks, using the period set by
        // SetInformationTimer just above.
        timer.InitHour(EndTimer, ShowTimer);

        InfoManager.LoadingBeforeStartGame();

        tasks.LoadingBeforeStartGame(InfoManager);

        // Starts hidden; the panel opens through OnClickThis.
        SetActive(false);
    }

    public void LoadingBeforeEndMenu()
    {
        for (int a = showItemDailyTasks.Count - 1; a >= 0; a--)
        {
            showItemDailyTasks[a].a_OnClickRefresh -= OnClickRefresh;
            showItemDailyTasks[a].a_OnClickCollect -= OnClickCollect;

            showItemDailyTasks[a].LoadingBeforeEndGame();
        }
        tasks.LoadingBeforeEndGame();
    }

    public void OnClickThis()
    {
        // Redraws the rows and rebinds the big reward with fresh data on every open.
        SetInformation(InfoManager.ReturnDataDailytask(), InfoManager.ReturnItemsDailyTask());

        tasks.LoadingBeforeStartGame(InfoManager);

        SetActive(true);
    }
    public void OnClickExit()
    {
        SetActive(false);
    }
    public void SetActive(bool _bool)
    {
        showInfo.SetActive(_bool);
    }
    public void ChangeAllItems()
    {
        SetActiveReward(true);
    }
    public void SetInformation(DataDailyTasks _dataDailyTask, List<ItemDailyTask> _itemDailyTasks)
    {
        // Walks the data list, so showItemDailyTasks needs at least as many rows as there are
        // tasks; any extra rows keep their old content.
        for (int a = _itemDailyTasks.Count - 1; a >= 0; a--)
        {
            showItemDailyTasks[a].SetInformation(_dataDailyTask, _itemDailyTasks[a]);
        }
    }
    public void OnClickRefresh(DataDailyTasks.InfoDailyTask _info)
    {
        // Passes IsSucceedRefresh as the result callback, so the panel is redrawn only when the
        // manager reports success.
        InfoManager.OnClickRefresh(IsSucceedRefresh, _info);
    }
    public void IsSucceedRefresh(bool _bool)
    {
        if (_bool == true)
        {
            RefreshDailyTask();
        }
    }

    public void OnClickCollect(DataDailyTasks.InfoDailyTask _info, Transform _trStartShowReward)
    {
        InfoManager.OnClickCollect(_info, _trStartShowReward, trParentShowReward);
        // Redraws the progress bar after a collect, because collecting can change the count of
        // tasks done.
        tasks.SetValueProgressBar(InfoManager);
    }

    public void SetInformationTimer()
    {
        timer.SetInformationPeriodSecond(DailyTaskManager.Instance.ReturnDataDailytask().timeRefresh);
    }
    /// <summary>
    /// At each period end it hides the panel, has DailyTaskManager pick a new task set, then resets
    /// the timer's cached time.
    /// </summary>
    public void EndTimer(int _numberRun)
    {
        showInfo.SetActive(false);
        RefreshDailyTasks();

        timer.ResetTimeCache();
    }
    public void ShowTimer(string _timeCache)
    {
        timerDailyTask.ShowTimer(_timeCache);
    }
    public void RefreshDailyTasks()
    {
        DailyTaskManager.Instance.changeAllItem_SelectNumberDailyTasks();
    }
    public void RefreshDailyTask()
    {

        // Ends with SetActive(true), so the panel is left open after the redraw even if it was
        // closed before.
        SetActive(false);

        SetInformation(InfoManager.ReturnDataDailytask(), InfoManager.ReturnItemsDailyTask());

        CheckActiveReadyCollectDailyTask(SetInfoForCheckActiveCollect());

        SetActive(true);
    }
    /// <summary>
    /// Fills the rows first so each row's collect state is current, then returns true as soon as
    /// any row shows collect. Returns false when DailyTaskManager is missing or no row is ready.
    /// </summary>
    public bool SetInfoForCheckActiveCollect()
    {
        if (InfoManager == null)
        {
            return false;
        }

        SetInformation(InfoManager.ReturnDataDailytask(), InfoManager.ReturnItemsDailyTask());
        bool activeCollect = false;
        for (int b = showItemDailyTasks.Count - 1; b >= 0; b--)
        {
            if (showItemDailyTasks[b].ReturnIsActiveCollect())
            {
                activeCollect = true;
                break;
            }
        }
        return activeCollect;
    }
    public void CheckActiveReadyCollectDailyTask(bool _bool)
    {
        SetActiveAlamatTajob(_bool);
    }
    public void SetActiveAlamatTajob(bool _bool)
    {
        objAlamatTajob.SetActive(_bool);
    }

    public void OnClickRewardTasks(Action _a_GetReward, Transform _trReward)
    {
        // Grants the big reward only when all tasks are done; the callback then marks it received
        // and hides its icon.
        if (InfoManager.CheckFullTasks())
        {
            InfoManager.OnClickRewardDailyTask(_trReward, trParentShowReward);
            _a_GetReward?.Invoke();
        }
    }

    /// <summary>
    /// Called after all tasks are replaced; showing the icon also clears its saved received flag.
    /// </summary>
    public void SetActiveReward(bool _bool)
    {
        tasks.SetActiveReward(_bool);
    }
}
