/*
 * Tracks a level's win goal, which is either a countdown timer or a count of units left to pass.
 * It tells listeners when the goal is met, or when the player should be offered an extra power-up.
 * LoadingBeforeStartGame must run before SetInformation, because SetInformation adds its value to
 * the counters rather than replacing them. The timer counts down in Update only while the game
 * mode is Playing, and units count down through the LowUnitPass coroutine. AddWin_PowerUp raises
 * both the goal and the live counter, and its amount sets the threshold at which the power-up
 * offer fires, at most once per setup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LevelInfo_Win : MonoBehaviour
{
    public int valueWin;
    public int valueAddWin; //value add for win The player uses extra_PowerUp
    int numberUnits;
    float timerGame;

    Dataset_Level.WinType winType;
    /// <summary>
    /// Set once the extra power-up offer has fired. Only LoadingBeforeStartGame and SetInformation
    /// clear it, so a later power-up does not re-arm it.
    /// </summary>
    bool checkUseExtra_PowerUp;
    public event Action a_useExtra_powerUp;
    public event Action < Dataset_Level.WinType > a_endWin;

    /// <summary>
    /// Guards LowUnitPass so that a_endWin fires once per goal. GiveChanceAgain clears it.
    /// </summary>
    public bool endGame;
    public void LoadingBeforeStartGame()
    {

        numberUnits = 0;
        timerGame = 0;
        valueAddWin = 0;
        checkUseExtra_PowerUp = false;

        endGame = false;

    }

    public void LoadingBeforeEndGame()
    {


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

    public void SetInformation(Dataset_Level.Win _dataWin , Action<Dataset_Level.WinType> _a_endWin)
    {
        endGame = false;
        checkUseExtra_PowerUp = false;
        winType = _dataWin.WinType;
        valueWin = _dataWin.Value;
        if(_dataWin.WinType == Dataset_Level.WinType.Timer)
        {
            SetInformationTimer(valueWin);
        }
        else
        if (_dataWin.WinType == Dataset_Level.WinType.UnitPass)
        {
            SetInformationUnitPass(valueWin);
        }



        // Assigning to the event from inside the class replaces any handlers added with +=,
        // leaving only this one.
        a_endWin = _a_endWin;
    }

    public void SetInformationTimer(int _value)
    {
        // Adds rather than sets, so LoadingBeforeStartGame zeroing timerGame first keeps, for
        // example, a Value of 90 at exactly 90 seconds.
        timerGame += _value;
    }

    public void SetInformationUnitPass(int _value)
    {
        numberUnits += _value;
    }

    public void Timer()
    {
        // Nothing here sets endGame or changes the mode, so a_endWin is raised again every frame
        // until the listener moves the game out of Playing.
        if (timerGame <= 0)
        {
            if (a_endWin != null)
            {
                a_endWin(winType);
             
            }
            timerGame = 0;
        }
        else
        {
            timerGame -= Time.deltaTime;

            // Before any power-up the threshold is 0, so the offer fires on the frame the
            // countdown crosses zero, one frame ahead of a_endWin.
            if (checkUseExtra_PowerUp == false && timerGame <= ReturnDifferenceValueWinByValueAddWin())
            {
                checkUseExtra_PowerUp = true;
                if (a_useExtra_powerUp != null)
                {
                    a_useExtra_powerUp();
                }
            }
        }


        int minutes = Mathf.FloorToInt(timerGame / 60f);
        int seconds = Mathf.FloorToInt(timerGame % 60f);


       
    }

    /// <summary>
    /// Runs once per passing unit. It decrements the count, pauses play at zero and waits
    /// _timeActiveEvent seconds. It then either ends the level or makes the power-up offer once the
    /// count reaches the threshold. For a Timer level it does nothing.
    /// </summary>
    public IEnumerator LowUnitPass(float _timeActiveEvent)
    {
        if (winType == Dataset_Level.WinType.UnitPass)
        {
            numberUnits--;

            if (numberUnits <= 0)
            {
                // The pause is set before the wait, so play stops while the end of the level is
                // delayed.
                GameManager.SetMoodGame(GameManager.MoodGame.Pause);
            }

            yield return new WaitForSeconds(_timeActiveEvent);

            // endGame stops overlapping coroutines from raising a_endWin more than once.
            if(endGame == false && numberUnits <= 0)
            {
                endGame = true;
                a_endWin(winType);
            }
           else  if (checkUseExtra_PowerUp == false && numberUnits <= ReturnDifferenceValueWinByValueAddWin())
            {
                checkUseExtra_PowerUp = true;
                if (a_useExtra_powerUp != null)
                {
                    a_useExtra_powerUp();
                }
            }
        }
    }

    public bool IsWinUnitPass()
    {
        if (winType == Dataset_Level.WinType.UnitPass)
        {
            return true;
        }

        return false;
    }

    public int ReturnValueWin()
    {
        return valueWin;
    }

    /// <summary>
    /// Example: with a goal of 60 seconds, a _value of 30 gives valueWin 90 and valueAddWin 30,
    /// adds 30 seconds to the running timer and sets the offer threshold to 60. The counter only
    /// grows when _winType matches the level's own type.
    /// </summary>
    public void AddWin_PowerUp(Dataset_Level.WinType _winType, int _value)
    {
        GiveChanceAgain();
        valueAddWin = _value;
        valueWin += _value;

        if (_winType == Dataset_Level.WinType.Timer)
        {
            if (winType == _winType)
            {
                SetInformationTimer(_value);
            }
        }
        else
        if (_winType == Dataset_Level.WinType.UnitPass)
        {
            if (winType == _winType)
            {
                SetInformationUnitPass(_value);
            }
        }
    }

    public int ReturnNumberUnits()
    {
        return numberUnits;
    }

    /// <summary>
    /// Returns the goal minus the last power-up amount, or 0 when no power-up has been added.
    /// </summary>
    public int ReturnDifferenceValueWinByValueAddWin()
    {
        int value = 0;

        if (valueAddWin > 0)
        {
            value = valueWin - valueAddWin;
        }

        return value;
    }
    public void GiveChanceAgain()
    {
        endGame = false;
    }
}
