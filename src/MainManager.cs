/*
 * Scene-wide singleton that stores which MoodGame the game is in.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainManager : MonoBehaviour
{
    [SerializeField] private MoodGame moodGame;
    private static MainManager _refrence;
    public static MainManager Instance {
        get{
            
            return _refrence;
        }
    }
    /// <summary>
    /// Instance is set only here and has no lookup fallback. It is null until this Awake runs, and
    /// a second MainManager replaces the first.
    /// </summary>
    private void Awake() {
        _refrence = this;

        
    }

    public void SetMoodGame(MoodGame _moodGame)
    {
        moodGame = _moodGame;
    }
    public MoodGame ReturnMoodGame()
    {
        return moodGame;
    }


    

    

    [SerializeField] private  List<int> valueCoin_condition = new List<int>();





   
    public enum MoodGame
    {
        normalGame,
        Tutorial,
        GameMenu = normalGame // read by ShowerDailyRewardManager.RunEndTime; nothing sets another value outside a tutorial
    }
}
