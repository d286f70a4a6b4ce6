/*
 * A pooled bottle that flies along a curve to a target. SetInfo reserves it by setting active,
 * stores the target shifted by offsetTarget, and stores the arrival callback. ActiveWaterBottle
 * shows the bottle and starts curveMove from the given start. On arrival the bottle hides itself,
 * which frees it for reuse, and then runs the callback.
 */
using System;
using UnityEngine;
public class Seller_WatterBattle : MonoBehaviour
{
    [SerializeField] private CurveMove curveMove;
    [SerializeField] private Vector3 offsetTarget;
    private Vector3 startPos = Vector3.zero;
    private Vector3 firstPos = Vector3.zero;
    private Vector3 target = Vector3.zero;
    private bool active = false;
    public void LoadingBeforeStartGame() {

    }

    public void LoadingBeforeEndGame() {

    }

    public void SetFirstPos(Vector3 _firstPos) {
        transform.position = _firstPos;
        firstPos = _firstPos;
    }

    private event Action a_endTarget;
    public void SetInfo(Vector3 _startPos,Vector3 _target,Action _a_endTarget){
        startPos = _startPos;
        target = _target;
        // For example, a target of (3,0,0) with an offsetTarget of (0,1,0) aims at (3,1,0).
        target += offsetTarget;
        a_endTarget = _a_endTarget;
        active = true;
    }

    public void ActiveWaterBottle(Vector3 _startPos){
        SetActive(true);
        curveMove.SetInformation(_startPos , target , () => 
        {
            SetActive(false);
            if(a_endTarget != null) a_endTarget();
        });
    }
    public void SetActive(bool _bool){
        gameObject.SetActive(_bool);
        // Only hiding clears the flag. Showing leaves it as SetInfo set it, so reservation and
        // visibility are tracked separately.
        if(_bool == false) active = _bool;
    }

    public bool ReturnActive() {
        return active;
    }
}
