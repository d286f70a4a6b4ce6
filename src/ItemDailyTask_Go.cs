/*
 * Forwards clicks from the assigned Clickable_Ui to a_OnClick listeners. LoadingBeforeStartGame
 * subscribes and LoadingBeforeEndGame unsubscribes, so calling start twice forwards each click
 * twice.
 */
using UnityEngine;

public class ItemDailyTask_Go : MonoBehaviour
{

    [SerializeField] Clickable_Ui clickable_Ui;
    public event System.Action a_OnClick;

    public void LoadingBeforeStartGame()
    {
        clickable_Ui.a_onClick += OnClick;
    }


    public void LoadingBeforeEndGame()
    {
        clickable_Ui.a_onClick -= OnClick;
    }

    public void SetActive(bool _bool)
    {
     
        this.gameObject.SetActive(_bool);
    }


    public void OnClick()
    {
        
        if (a_OnClick != null)
        {
            a_OnClick();
        }
    }
}
