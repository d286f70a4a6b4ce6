/*
 * Shows or hides the mark object and keeps a flag for its animation state. Update keeps that flag
 * true only while the game mood is Playing, but Update runs only while the object is active.
 * isActive remembers the last SetActive request, so CheckActive_ChangeAgain can bring the mark
 * back after DeActiveWhenEndGame hid it.
 */
using UnityEngine;

public class ExclamationMark : MonoBehaviour
{
    public Animator an;
    private bool _activeAnimation = true;
    private bool isActive;
    public void LoadingBeforeStartGame()
    {
        SetActive(false);
        SetActiveAnimation (false);
    }
    public void LoadingBeforeEndGame()
    {
    }

    private void Update()
    {
        if ( GameManager.ReturnMoodGame () != GameManager.MoodGame.Playing )
        {
            SetActiveAnimation(false );
        }
        else if (GameManager.ReturnMoodGame() == GameManager.MoodGame.Playing)
        {
            SetActiveAnimation(true );
        }
    }

    public void SetActive(bool _bool)
    {
        isActive = _bool;
        gameObject.SetActive(_bool);
        SetActiveAnimation(_bool);
    }

    /// <summary>
    /// Leaves isActive unchanged, so a later CheckActive_ChangeAgain restores whatever SetActive
    /// last asked for.
    /// </summary>
    public void DeActiveWhenEndGame()
    {
        gameObject.SetActive ( false );
        SetActiveAnimation(false);
    }

    public void CheckActive_ChangeAgain()
    {
       gameObject.SetActive(isActive);
        SetActiveAnimation(isActive);

    }

    public void SetActiveAnimation(bool _active)
    {
        if(_activeAnimation != _active)
        {
            _activeAnimation = _active;
        }
    }

    /// <summary>
    /// Reads the object's own active flag, not isActive, so this is false after DeActiveWhenEndGame
    /// even while isActive is still true.
    /// </summary>
    public bool IsActive()
    {
        return gameObject.activeSelf;
    }
}
