/*
 * Drives a black overlay through the Animator "Show" bool. A callback given to Show or Hide runs
 * only when the matching animation end event arrives through OnAnimationShowEnd or
 * OnAnimationHideEnd.
 */
using System;
using UnityEngine;

public class BlackPage : MonoBehaviour
{
    public Animator MyAnimator;
    public GameObject BlackObject;
    public int LoadCount;

    private Action _showAnimation;
    private Action _hideAnimation;

    void Awake()
    {
       
    }

    private void Start()
    {
        LoadCount = 0;
    }


    public void Show(Action end,bool quick=false)
    {
        LoadCount++;
        BlackObject.SetActive(true);
        MyAnimator.SetBool("Show", true);
        // Only the latest callback is kept. A second Show before the animation ends replaces the
        // first callback.
        _showAnimation = end;
    }
    public void Hide(Action end)
    {
         MyAnimator.SetBool("Show", false);
        _hideAnimation = end;
    }

    /// <summary>
    /// This reads the animator bool, so it turns false as soon as Hide is called, before the
    /// fade-out finishes.
    /// </summary>
    public bool IsBlack
    {
        get
        {
            return MyAnimator.GetBool("Show");
        }
    }

    public void OnAnimationShowEnd()
    {
        if (_showAnimation != null)
            _showAnimation();
    }
    public void OnAnimationHideEnd()
    {
        if (_hideAnimation != null)
            _hideAnimation();
        // The overlay is deactivated only after the hide callback has run.
        BlackObject.SetActive(false);
    }
}
