/*
 * Drops the pair of guards along a timed straight-line lerp onto a point offset from a unit, then
 * reparents them onto that unit so they ride with it. DoActive hands MoveUnit and EndMoveUnit to
 * the unit, so the unit decides when the guards start walking and when they are released. On
 * release the guards go back under mainParent, hide and raise a_endTask. LoadingBeforeStartGame
 * must run first, since it prepares both guards and hides the group until DoActive.
 */
using UnityEngine;

public class Guards : MonoBehaviour {
    [SerializeField] Transform mainParent;
    [Header ("Move")]
    [SerializeField] Move move;
    [SerializeField] Vector3 firstPos;
    [SerializeField] float timeArriveToVehicle;
    [SerializeField] Vector3 offsetTarget;

    [Header ("PersonGuard")]
    [SerializeField] Guard_01 guard_01;
    [SerializeField] Guard_02 guard_02;

    public event System.Action a_endTask;
    bool isActive;
    public void LoadingBeforeStartGame () {
        guard_01.LoadingBeforeStartGame ();
        guard_02.LoadingBeforeStartGame ();
        SetActive (false);
    }
    public void LoadingBeforeEndGame () {
        guard_01.LoadingBeforeEndGame ();
        guard_02.LoadingBeforeEndGame ();
    }
    public void SetActive (bool _bool) {
        gameObject.SetActive (_bool);
    }
    public void DoActive (Unit _unit) {
        guard_01.DoActive ();
        guard_02.DoActive ();
        _unit.HaveSpecialGuard (MoveUnit, EndMoveUnit);

        // The start keeps firstPos height and depth but takes the unit's x plus the offset, so the
        // guards come straight down. For example, a unit at (4,0,0), offset (1,2,0) and firstPos
        // (0,10,0) give a start of (5,10,0) and an end of (5,2,0).
        Vector3 startPos = new Vector3 (_unit.ReturnPos ().x + offsetTarget.x, firstPos.y, firstPos.z);
        Vector3 targetPos = _unit.ReturnPos () + offsetTarget;
        // Reparenting waits for arrival, so during the lerp the guards move in their own space and
        // only afterwards follow the unit's transform.
        SetInformationMove (startPos, (targetPos), timeArriveToVehicle, () => { ArriveToVehicle (); ChangeParent (_unit.transform); });

        // isActive is set only here, so an EndMoveUnit call before DoActive raises no a_endTask.
        isActive = true;
        SetActive (true);
    }
    public void SetInformationMove (Vector3 _firstPos, Vector3 _targetPos, float _timeActive, System.Action _a_ArriveTarget) {
        move.SetInformationForAutoMoveByLerp (_firstPos, _targetPos, _timeActive, _a_ArriveTarget);
        move.SetPermissionAutoMoveByLerp (true);
    }
    public void ChangeParent (Transform _tr) {
        transform.parent = _tr;
    }
    public void ArriveToVehicle () {
        guard_01.SetActiveAnTanabToIdle (true);
        guard_02.SetActiveAnTanabToIdle (true);

    }
    public void SetMoveGuard (bool _bool) {
        guard_01.SetMove (_bool);
        guard_02.SetMove (_bool);
    }
    public void MoveUnit () {
        SetMoveGuard (true);
    }
    public void EndMoveUnit () {
        // Moving the guards back under mainParent detaches them from the unit, so it no longer
        // carries them once hidden.
        ChangeParent (mainParent);
        SetActive (false);
        if (isActive & a_endTask != null) {
            a_endTask ();
        }
    }
}
