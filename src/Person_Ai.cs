/*
 * Extends the A* AIPath agent so that it moves only while the game mood is Playing and reports
 * arrival through a_reachedEnd.
 */
using System;
using Pathfinding;
using UnityEngine;

public class Person_Ai : AIPath
{
    [NonSerialized] public Action a_reachedEnd;
    bool walk;

    private float time = 10f;

    public int frame = 60;
    protected override void Start()
    {
        base.Start();

        SetWalk(true);

        counterIndexFrame = frame;
    }

    protected override void Update()
    {
        // Skipping base.Update freezes path following whenever the game is not in Playing mood.
        if (GameManager.ReturnMoodGame() != GameManager.MoodGame.Playing)
        {
            return;
        }

        base.Update();
    }

    float timer;

    int counterIndexFrame;


    public void LoadingBeforeStartGame()
    {
        // Pointing the target at the current position keeps the agent standing until a new target
        // is set.
        target.position = transform.position;
        ArriveEnd = false;
    }

    public void LoadingBeforeEndGame()
    {

    }

    /// <summary>
    /// Only a true argument counts as arrival. With false, neither the base handler nor
    /// a_reachedEnd runs.
    /// </summary>
    public override void OnTargetReached(bool _bool)
    {
        if (_bool)
        {
            base.OnTargetReached(_bool);

            CallReachedEnd();
        }
    }

    public void SetArriveEnd(bool _bool)
    {
        ArriveEnd = _bool;
    }

    public void SetTarget(Vector3 _target)
    {
        // Keeps the target's existing z, so only x and y come from the caller.
        _target.z = target.position.z;
        target.position = _target;
    }

    public void WalkPolice()
    {

    }

    public void CallReachedEnd()
    {
        if (a_reachedEnd != null)
        {
            a_reachedEnd();
        }
    }

    public void SetWalk(bool _bool)
    {
        walk = _bool;
    }

    /// <summary>
    /// Finds an AstarPath instance if none is active, and returns quietly if the scene has none.
    /// Enumerating ScanAsync to its end runs the whole scan within this call.
    /// </summary>
    public void MenuScan()
    {
        if (AstarPath.active == null)
        {
            AstarPath.active = FindObjectOfType<AstarPath>();
            if (AstarPath.active == null)
            {
                return;
            }
        }

        float lastTime = Time.realtimeSinceStartup;
        foreach (Progress progress in AstarPath.active.ScanAsync(default(NavGraph[])))
        {
            if (Time.realtimeSinceStartup - lastTime > 0.2f)
            {
                lastTime = Time.realtimeSinceStartup;
            }
        }
    }

}
