/*
 * Drives an Image fill from Update. Callers arm it with Information, can stretch or shorten it
 * with ChangeTimeEnd, and stop or reset it with FullAndStop and the loading hooks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// A timer bar: the fill runs from startValue to targetValue over timeEnd seconds (t of them already
// passed), then onEnd runs once. Like ProgressBarController it waits while the game is not Playing.
public class Ui_WorldSpace_ProgressBar : MonoBehaviour
{
    [SerializeField] private Image imageFilling;

    private float timeEnd, startValue, targetValue, t;
    private bool activeTimer;
    private Action a_end;

    private void Update()
    {
        if (activeTimer == false || GameManager.ReturnMoodGame() != GameManager.MoodGame.Playing)
            return;

        t += Time.deltaTime;
        // Lerp clamps t / timeEnd to 0..1. For example, startValue 1, targetValue 0, timeEnd 10
        // and t 4 give a fill of 0.6. Lowering timeEnd below t ends the timer on the next frame.
        imageFilling.fillAmount = Mathf.Lerp(startValue, targetValue, t / timeEnd);
        if (t >= timeEnd)
        {
            activeTimer = false;
            // The callback is taken and cleared before it runs, so it fires once; a handler that
            // calls Information again keeps its new callback.
            Action _action = a_end;
            a_end = null;
            if (_action != null)
                _action();
        }
    }

    public void LoadingBeforeStartGame()
    {
        activeTimer = false;
        a_end = null;
    }
    public void LoadingBeforeEndGame()
    {
        activeTimer = false;
        a_end = null;
    }

    public void Information(float _timeEnd, float _startValue, float _targetValue, float _t, Action _action)
    {
        timeEnd = _timeEnd;
        startValue = _startValue;
        targetValue = _targetValue;
        t = _t;
        a_end = _action;
        // Sets the fill at once so the bar is right before the first Update; a t already past
        // timeEnd ends the timer on the next playing frame.
        imageFilling.fillAmount = Mathf.Lerp(startValue, targetValue, t / timeEnd);
        activeTimer = true;
    }
    public void ChangeTimeEnd(float _timeEnd)
    {
        timeEnd = _timeEnd;
    }
    public void FullAndStop()
    {
        activeTimer = false;
        t = 0;
        // Resets the fill to startValue and keeps the callback, so SetActiveTimer(true) resumes
        // counting from zero.
        imageFilling.fillAmount = startValue;
    }
    public bool ReturnActiveTimer()
    {
        return activeTimer;
    }
    public void SetActiveTimer(bool _bool)
    {
        activeTimer = _bool;
    }
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }
}
