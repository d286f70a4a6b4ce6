/*
 * Raises a_OnClick for clicks on its Clickable_Ui while this component is enabled; both loading
 * hooks do nothing.
 */
using UnityEngine;

using System;

public class IconSetting : MonoBehaviour
{
    [SerializeField] Clickable_Ui clickable_Ui;
    private void OnEnable() {
        clickable_Ui.a_onClick += OnClick;
    }

    private void OnDisable() {
        clickable_Ui.a_onClick -= OnClick;
    }

    public void LoadingBeforeStartGame()
    {
    }

    public void LoadingBeforeEndGame()
    {
        
    }
    
    public void OnClick()
    {
        a_OnClick?.Invoke();
    }

    public event Action a_OnClick;
}
