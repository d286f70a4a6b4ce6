/*
 * Makes a 2D collider act as a button. While enabled it is registered with CameraController and
 * ClickManager, which can hit-test it through CheckClick and then call OnClickDown and OnClickUp.
 * An up only counts after a down on this object; it then plays the click sound and runs the normal
 * handlers before the tutorial handler.
 */
using System;
using UnityEngine;

public class Clickable : MonoBehaviour
{
    [SerializeField]
    int overLap;

    [SerializeField]
    Collider2D collider2D;

    public Action a_OnClickUp_Tutorial;

    private bool click = false;

    public bool playSound = true;

    public event System.Action a_OnClickUp;
    public event System.Action a_OnClickDown;

    public LantaLin.SpecialData.Sound.Sfx sfx = LantaLin.SpecialData.Sound.Sfx.ClickButton;

    private GameManager gameManager => GameManager.Instance;

    private void OnEnable()
    {
        CameraController.AddListClickable(this);
        ClickManager.AddListClickable(this);
    }

    private void OnDisable()
    {
        CameraController.RemoveListClickable(this);
        ClickManager.RemoveListClickable(this);
    }

    public void OnClickDown()
    {
        click = true;
        if (a_OnClickDown != null)
        {
            a_OnClickDown.Invoke();
        }
    }

    public void OnClickUp()
    {
        if (click)
        {
            if (playSound)
            {
                Dalsaza.Client.Sound.SoundController.Instance.Play((int)sfx);
            }

            if (a_OnClickUp != null)
            {
                a_OnClickUp.Invoke();
            }

            if (a_OnClickUp_Tutorial != null)
            {
                a_OnClickUp_Tutorial.Invoke();
            }

        }
        // The flag is cleared even when no down came first, so each up needs its own fresh down.
        click = false;
    }

    public bool CheckClick(Vector3 _pos)
    {
        // A missing collider counts as a miss rather than throwing.
        if (collider2D!=null && collider2D.OverlapPoint(_pos))
        {
            return true;
        }
        return false;
    }

    public void SetEnableCollider(bool _enable)
    {

        collider2D.enabled = _enable;
    }

    public void SetClickInTutorial(bool _bool, System.Action _a_onclickInTutorial)
    {
        SetEnableCollider(_bool);
        // Removing first keeps the handler from being attached twice when the same click is
        // enabled again; with false it is only removed.
        a_OnClickUp -= _a_onclickInTutorial;
        if (_bool)
        {
            a_OnClickUp += _a_onclickInTutorial;
        }
    }

    public int ReturnOverLap()
    {
        return overLap;
    }
}
