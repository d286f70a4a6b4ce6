/*
 * Wrapper for the skip button that forwards its Clickable_Ui clicks as a_OnClick and can print a
 * count of seconds as hours:minutes:seconds.
 */
using UnityEngine; 
using UnityEngine.UI;
using System;

public class Menu_WaterBottle_SkipButton : MonoBehaviour
{
    [SerializeField] Clickable_Ui clickable_Ui;
    [SerializeField] Text txt_time;
    public event Action a_OnClick;
    public void LoadingBeforeStartMenu()
    {
        clickable_Ui.a_onClick +=OnClick;
        
    }
    public void LoadingBeforeEndMenu()
    {
        clickable_Ui.a_onClick -=OnClick;
    }
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }
    public void OnClick()
    {
        if(a_OnClick != null)
        {
            a_OnClick();
        }
    }
    /// <summary>
    /// For example, 3725 s gives 1 h, 62 - 60 = 2 min and 5 s, shown as 1:2:5 with no zero padding.
    /// </summary>
    public void ShowTimer(int _timeCache)
    {
        int hours = (_timeCache) / 3600;
        int minutes = (_timeCache / 60) - (hours * 60);
        int seconds = (_timeCache) % 60;
        txt_time.text = hours.ToString()+":"+minutes.ToString()+":"+ seconds.ToString();
    }
}
