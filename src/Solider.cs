/*
 * Extends Police with a per-level task time and soldier type, and hides the unit before the game
 * loads. A call records the target checkpoint's corruption flag, and a refusal sends the unit home
 * and closes the task. A task that ends as done is passed on to an overridable hook.
 */
using UnityEngine;
using System;

public class Solider : Police
{
    [SerializeField] bool result;
    [Header("GetAfterLevelData")]
    [SerializeField] float timeTask;
    [SerializeField] TypeSoldiers typeSoldier;

    public void LoadingBeforeLoadGame()
    {
        SetActive(false);
    }
    public void LoadingBeforeStartGame_Main(float _timeTask)
    {
        timeTask = _timeTask;
    }
    public override void LoadingBeforeStartGame()
    {
        base.LoadingBeforeStartGame();
    }
    public override void LoadingBeforeEndGame()
    {
        base.LoadingBeforeEndGame();
    }

    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }

    public override void Call(Point _point, Action<bool> _action, bool _playDialog)
    {
        base.Call(_point, _action, _playDialog);
        // Read after base.Call runs, so it uses whatever checkPoint holds at that point.
        result = checkPoint.ReturnIsCorrupted();
    }

    public override void DoNotWork()
    {
        base.DoNotWork();
        BackToFirstPos();

        // With every flag false the task is neither busy nor done, so CallEndTask is skipped.
        EndTask(false, false, false, false);
    }

    /// <summary>
    /// Empty hook for subclasses, which EndTask calls only when _doneTask is true.
    /// </summary>
    public virtual void CallEndTask(bool _isCorrupted, bool _playAcceptDialog)
    {
    }

    public override void EndTask(bool _busy, bool _doneTask, bool _isCorrupted, bool _playAcceptDialog)
    {
        base.EndTask(_busy, _doneTask, _isCorrupted, _playAcceptDialog);
        if (_doneTask)
            CallEndTask(_isCorrupted, _playAcceptDialog);
    }

    public override void SetBusy(bool _bool)
    {
        base.SetBusy(_bool);
    }

    public float ReturnTimeTask() { return timeTask; }
    public Vector3 ReturnPos() { return transform.position; }
    public TypeSoldiers ReturnTypeSoldier() { return typeSoldier; }
}
