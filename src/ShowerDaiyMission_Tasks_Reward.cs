/*
 * Shows the big daily reward button and remembers in PlayerPrefs whether it was claimed. Its on
 * and off looks follow DailyTaskManager.CheckFullTasks, and a click hands GetReward to listeners
 * so they can record the claim after granting. Showing the button clears the claimed flag and
 * GetReward sets it, so Start keeps a claimed reward hidden across sessions until something shows
 * it again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ShowerDaiyMission_Tasks_Reward : MonoBehaviour
{
    public event Action<Action> a_OnClick;
    public Reward d_existReward;
    [SerializeField] private GameObject obj;
    [SerializeField] private Clickable_Ui clickable_Ui;
    [SerializeField] private Transform tr;


    [SerializeField] private GameObject onObj;
    [SerializeField] private GameObject offObj;

    /// <summary>
    /// Stored as 1 or 0 under a single PlayerPrefs key.
    /// </summary>
    private bool reciveReward
    {
        get
        {
            if (PlayerPrefs.GetInt("GetRewardDailyTask", 0) == 1)
            {
                return true;
            }
            return false;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("GetRewardDailyTask", 1);
            }
            else
            {
                PlayerPrefs.SetInt("GetRewardDailyTask", 0);
            }
        }
    }

    private void OnEnable()
    {
        // Recomputes the on or off look whenever the object becomes active.
        Refresh();
    }
    private void Start()
    {
        if (reciveReward == true)
        {
            SetActive(false);
        }
        else
        {
            SetActive(true);
        }
    }

    public void LoadingBeforeStartGame()
    {
        clickable_Ui.a_onClick += OnClick;
    }
    public void LoadingBeforeEndGame()
    {
        clickable_Ui.a_onClick -= OnClick;
    }
    public void OnClick()
    {
        if (a_OnClick != null)
        {
            // Passes GetReward instead of calling it, so the claim is recorded only if the
            // listener decides to grant the reward.
            a_OnClick(GetReward);
        }
    }
    public void Refresh()
    {
        // Shows the off look when DailyTaskManager is missing or the tasks are not all done.
        if (DailyTaskManager.Instance != null && DailyTaskManager.Instance.CheckFullTasks() == true)
        {
            onObj.SetActive(true);
            offObj.SetActive(false);
        }
        else
        {
            offObj.SetActive(true);
            onObj.SetActive(false);
        }
    }
    public void GetReward()
    {
        reciveReward = true;
        SetActive(false);
    }
    /// <summary>
    /// Hiding leaves the claimed flag as it is; showing resets it to unclaimed.
    /// </summary>
    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);
        if (_bool == true)
        {
            reciveReward = false;
        }
    }
    public Transform ReturnTrReward()
    {
        return tr;
    }
    public delegate bool Reward();
}
