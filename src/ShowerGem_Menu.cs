/*
 * Raises a_OnClickPlus when its plus button is clicked, for as long as this component is enabled;
 * both loading hooks are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ShowerGem_Menu : MonoBehaviour
{
   
    
    
    [SerializeField] private Clickable_Ui clickable_Ui_Plus;
    private void OnEnable() {
        clickable_Ui_Plus.a_onClick += OnClickPlus;
    }

    private void OnDisable() {
        clickable_Ui_Plus.a_onClick -= OnClickPlus;
    }

    public void LoadingBeforeStartGame()
    {
    }

    public void LoadingBeforeEndGame()
    {
        
    }

    public void OnClickPlus()
    {
        a_OnClickPlus?.Invoke();
    }


    public event Action a_OnClickPlus;
}
