/*
 * Plus button beside the currency display; while enabled, each click on its Clickable_Ui is
 * re-raised as a_OnClick, and its loading methods are empty.
 */
using UnityEngine;

public class ShowerCarShow_Currency_Plus : MonoBehaviour
{
    [SerializeField] Clickable_Ui clickable_Ui;
    public event System.Action a_OnClick;
    
    private void OnEnable()
    {
        clickable_Ui.a_onClick += OnClick;
    }
    private void OnDisable()
    {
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
        if(a_OnClick != null)
        {
            a_OnClick();
        }
    }

}
