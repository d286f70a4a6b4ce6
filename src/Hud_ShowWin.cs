/*
 * Shows the level's win condition on the HUD, either a countdown timer or a count of units to
 * pass, in the single text field txt_Value. SetInformation stores the win type and value, writes
 * the first reading and reveals the matching panel. Update then counts the timer down each frame
 * while the game mood is Playing. Power-ups add to the same counters through AddValueWin_PowerUp,
 * and LowUnitPass lowers the unit count after a delay. Both setters add to the current count
 * instead of replacing it, so LoadingBeforeStartGame must zero the counters before SetInformation
 * runs for a level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using static LantaLin.SpecialData.Sound;
using Dalsaza.Client.Sound;

public class Hud_ShowWin : MonoBehaviour
{
    #region Fields & Properties
    [SerializeField] private GameObject objTimer;
    [SerializeField] private GameObject objUnitPass;

    [SerializeField] private Text txt_Value;

    [SerializeField] private Animator an;

    [SerializeField] private Sfx clip_clock;

    /// <summary>
    /// Starts true so that the ActiveAnimationLowTimer(false) call in LoadingBeforeStartGame counts
    /// as a change and writes the animator bool. It also stops the animator and clock sound from
    /// being triggered again while the state stays the same.
    /// </summary>
    private bool _activeAnimationLowTimer = true;

    private int valueWin;
    private int numberUnits;
    private float timerGame;

    [Header("ShowerInfo")]

    public ShowerInfoByClick showerInfo;

    private Dataset_Level.WinType winType;

    #endregion
   
    #region Main Method
    public void LoadingBeforeStartGame()
    {
        numberUnits = 0;
        timerGame = 0;

        objUnitPass.SetActive(false);
        objTimer.SetActive(false);

        ActiveAnimationLowTimer(false);

        showerInfo.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        showerInfo.LoadingBeforeEndGame();
    }

    private void Update()
    {
        if (GameManager.ReturnMoodGame() == GameManager.MoodGame.Playing)
        {
            if (winType == Dataset_Level.WinType.Timer)
            {
                Timer();
            }
        }
    }
    #endregion Main Method

    #region Sub Methdos
    public void SetInformation(Dataset_Level.Win _dataWin)
    {
        winType = _dataWin.WinType;
        valueWin = _dataWin.Value;

        // Only Timer and UnitPass have a display; any other win type leaves both panels hidden and
        // showerInfo unset.
        if (_dataWin.WinType == Dataset_Level.WinType.Timer)
        {
            SetInformationTimer(valueWin);
            showerInfo.SetInfo(DataShowerInfoByClick.Type.Win_Time, 0f);
        }
        else if (_dataWin.WinType == Dataset_Level.WinType.UnitPass)
        {
            SetInformationUnitPass(valueWin);
            showerInfo.SetInfo(DataShowerInfoByClick.Type.Win_UnitPass, 0f);
        }

        SetObjectWin();
    }

    public void SetObjectWin()
    {
        if (winType == Dataset_Level.WinType.Timer)
        {
            objTimer.SetActive(true);
        }
        else if (winType == Dataset_Level.WinType.UnitPass)
        {
            objUnitPass.SetActive(true);
        }
    }

    /// <summary>
    /// Adds to the remaining time rather than setting it. For example, a power-up of 15 on 50
    /// seconds gives 65, shown as "01:05".
    /// </summary>
    public void SetInformationTimer(int _value)
    {
        timerGame += _value;
        txt_Value.text = string.Format("{0:00}:{1:00}",
        (Mathf.FloorToInt(timerGame / 60).ToString("00")), (Mathf.FloorToInt(timerGame % 60).ToString("00")));
    }

    public void SetInformationUnitPass(int _value)
    {
        numberUnits += _value;
        txt_Value.text = numberUnits.ToString();
    }

    /// <summary>
    /// Counts down by frame time and clamps at zero, so the display stops at 00:00. For example,
    /// 75.4 seconds gives minute 1 and second 15, shown as "01:15". Once time reaches zero, the
    /// low-time animation is left in whatever state it was in.
    /// </summary>
    public void Timer()
    {
        int _timerMinute;
        int _timerSecond;

        if (timerGame <= 0)
        {
            timerGame = 0;
        }
        else
        {
            timerGame -= Time.deltaTime;

            // Runs every frame, but ActiveAnimationLowTimer only acts on a change, so the clock
            // sound plays once when the time crosses 10 seconds.
            if (timerGame <= 10)
            {
                ActiveAnimationLowTimer(true);
            }
            else
            {
                ActiveAnimationLowTimer(false);
            }
        }

        _timerMinute = Mathf.FloorToInt(timerGame / 60);
        if (_timerMinute <= 0)
        {
            _timerMinute = 0;
        }

        _timerSecond = Mathf.FloorToInt(timerGame % 60);
        if (_timerSecond <= 0)
        {
            _timerSecond = 0;
        }

        txt_Value.text = string.Format("{0:00}:{1:00}", _timerMinute.ToString("00"), _timerSecond.ToString("00"));
    }

    /// <summary>
    /// Does anything only on unit-pass levels. It must be run with StartCoroutine; it waits
    /// _timeShowLow seconds, then lowers the count by one, never below zero.
    /// </summary>
    public IEnumerator LowUnitPass(float _timeShowLow)
    {
        if(winType == Dataset_Level.WinType.UnitPass)
        {
            yield return new WaitForSeconds(_timeShowLow);
            numberUnits--;

            if (numberUnits <= 0)
            {
                numberUnits = 0;
            }

            txt_Value.text = numberUnits.ToString();
        }
    }

    public void ActiveAnimationLowTimer(bool _active)
    {
        if (_activeAnimationLowTimer != _active)
        {
            _activeAnimationLowTimer = _active;
            an.SetBool("LowTime", _activeAnimationLowTimer);

            if (_active)
            {
                SoundController.Instance.Play((int)clip_clock);
            }
        }
    }

    /// <summary>
    /// valueWin grows for either type, but the display changes only when the power-up's type
    /// matches the level's. A timer power-up on a unit-pass level is added to valueWin but never
    /// shown.
    /// </summary>
    public void AddValueWin_PowerUp(Dataset_Level.WinType _winType, int _value)
    {
        valueWin += _value;

        if (_winType == Dataset_Level.WinType.Timer && winType == _winType)
        {
            SetInformationTimer(_value);
        }
        else if (_winType == Dataset_Level.WinType.UnitPass && winType == _winType)
        {
            SetInformationUnitPass(_value);
        }
    }
    #endregion Sub Methods
}
