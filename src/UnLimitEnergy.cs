/*
 * Runs a timed unlimited-energy period. ActiveUnLimit gives the Timer a period in seconds and then
 * starts it with two callbacks, which this class re-raises as a_EndTimer with the timer's int and
 * as a_showTimer with the time text.
 */
using UnityEngine;

public class UnLimitEnergy : MonoBehaviour
{
    [SerializeField] private Timer timer;
    public event System.Action<int> a_EndTimer;
    public event System.Action<string> a_showTimer;
    public event System.Action a_DeActiveUnLimit;
    public void LoadingBeforeStartGame()
    {
    }

    public void LoadingBeforeEndGame()
    {
    }

    public void ActiveUnLimit(int _valueTime)
    {
        SetInfo(_valueTime);
        timer.InitHour(RunFuncEndTimer, ShowTimer);

    }

    public void SetInfo(int _valueTime)
    {
        timer.SetInformationPeriodSecond(_valueTime);


    }

    public void RunFuncEndTimer(int _int)
    {
        if (a_EndTimer != null)
        {
            a_EndTimer(_int);
        }
    }

    public void ShowTimer(string _s_time)
    {
        if (a_showTimer != null)
        {
            a_showTimer(_s_time);
        }
    }
}
