/*
 * Exit button shown once the goal is reached. SetActive stores the caller's click callback and
 * toggles the object. Clicks reach the callback only while the button is enabled, because the
 * subscription is added in OnEnable and removed in OnDisable.
 */
using UnityEngine;

public class ExitButtonAfterReciveGoad : MonoBehaviour
{
    [SerializeField] private Clickable_Ui clickable_Ui;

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
        SetActive(false,null);
    }

    public void LoadingBeforeEndGame()
    {

    }

    public void SetActive(bool _bool, System.Action _a_OnClick)
    {
        // This replaces any earlier callback, and passing null makes later clicks do nothing.
        a_OnClick = _a_OnClick;
        gameObject.SetActive(_bool);
    }

    public void OnClick()
    {
        if (a_OnClick != null)
        {
            a_OnClick();
        }
    }
}
