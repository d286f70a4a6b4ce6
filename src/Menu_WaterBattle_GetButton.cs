/*
 * Wrapper for the collect button. Between LoadingBeforeStartMenu and LoadingBeforeEndMenu it
 * re-raises its Clickable_Ui clicks as a_OnClick, and it can also toggle its own GameObject.
 */
using UnityEngine;
using System;
public class Menu_WaterBattle_GetButton : MonoBehaviour
{
    [SerializeField] Clickable_Ui clickable_Ui;
    public event Action a_OnClick;
    public void LoadingBeforeStartMenu()
    {
        clickable_Ui.a_onClick += OnClick;

    }
    public void LoadingBeforeEndMenu()
    {
        clickable_Ui.a_onClick -= OnClick;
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
}
