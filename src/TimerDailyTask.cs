/*
 * Writes the timer text it is given into a UI Text element.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerDailyTask : MonoBehaviour
{
    [SerializeField] private Text txt_timer;

    private string stringTime;

    public void ShowTimer(string _timeCache)
    {
        txt_timer.text = _timeCache;
    }
    public string ReturnTime()
    {
        return stringTime;
    }
}
