/*
 * Holds the big-reward part of the daily task panel: a progress bar of tasks done against the
 * count needed, and the reward button. Clicks on the reward are passed up with the reward's
 * transform so the parent can decide whether to grant it. The parent also attaches its completion
 * check to d_existReward.
 */
using System;
using UnityEngine;

public class ShowerDailyTask_Tasks : MonoBehaviour
{
    public Reward d_existReward;
    [SerializeField] private ShowerDaiyMission_Tasks_Reward reward;
    [SerializeField] private Menu_ProgressBar progressBar;
    private DailyTaskManager dailyTaskManager;
    public event Action<Action, Transform> a_OnClickReward;

    private void OnEnable()
    {
        reward.a_OnClick += OnClickReward;
        reward.d_existReward += ExistReward;
    }
    private void OnDisable()
    {
        reward.a_OnClick -= OnClickReward;
        reward.d_existReward -= ExistReward;
    }
    /// <summary>
    /// Stores the manager, draws the progress bar, then lets the reward button listen for clicks.
    /// </summary>
    public void LoadingBeforeStartGame(DailyTaskManager _dailyTaskManager)
    {
        dailyTaskManager = _dailyTaskManager;


        SetValueProgressBar(_dailyTaskManager);
        reward.LoadingBeforeStartGame();

    }
    public void LoadingBeforeEndGame()
    {
        reward.LoadingBeforeEndGame();
    }
    public void SetActiveReward(bool _bool)
    {
        print("IconReward==" + _bool);
        reward.SetActive(_bool);
    }
    public Transform ReturnTrReward()
    {
        return reward.ReturnTrReward();
    }

    public void OnClickReward(Action _a_GetReward)
    {
        if (a_OnClickReward != null)
        {
            a_OnClickReward(_a_GetReward, ReturnTrReward());
        }

    }
    /// <summary>
    /// True only when a check is attached and the last attached check returns true; with none
    /// attached the result is false.
    /// </summary>
    public bool ExistReward()
    {
        if ((d_existReward?.Invoke() == true))
        {
            return true;
        }
        return false;
    }
    public void RefreshReward()
    {
        reward.Refresh();
    }

    public void SetValueProgressBar(DailyTaskManager _dailyTaskManager)
    {
        // Fraction of tasks done: 3 done out of a CountDoTask_BigReward of 5 gives 0.6. The reward
        // icon is refreshed afterwards so its on or off look matches.
        float _value = _dailyTaskManager.ReturnIndexDoTask() * 1.0f / (_dailyTaskManager.ReturnDataDailytask().CountDoTask_BigReward * 1.0f);
        progressBar.SetScaleProgressBar(_value);
        reward.Refresh();
    }
    public delegate bool Reward();
}
