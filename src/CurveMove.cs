/*
 * Moves its own transform along a quadratic Bezier from a start to a target in timeMove seconds
 * and raises A_timeArrive when done. SetInformation places the object, computes a raised middle
 * point and starts the motion, and Update advances t each frame.
 */
using UnityEngine;
using System;
using TMPro;
using UnityEngine.UI;
public class CurveMove : MonoBehaviour
{
    public Vector3 startPoint;
    public Vector3 middlePoint;
    public Vector3 targetPoint;
    public float timeMove;
    public bool changeHighMiddle = true;
    public float heightMiddlePoint = 1f;
    public event Action A_timeArrive;
    private bool move;
    private float t;
    // Update is called once per frame
    void Update()
    {
        if (move)
        {
            // t is advanced before the position is set. A_timeArrive fires on the frame after t
            // reaches 1, then t resets for the next run.
            if (t < 1)
            {
                t += Time.deltaTime / timeMove;
                transform.position = CalculateCubicBezierPoint(t);
            }
            else
            {
                if (A_timeArrive != null)
                {
                    A_timeArrive();
                }
                move = false;
                t = 0;
            }
        }
    }

    public void SetInformation(Vector3 _startPos, Vector3 _targetPos, Action _timeArrive)
    {
        this.startPoint = _startPos;
        this.targetPoint = _targetPos;
        middlePoint = SetMiddlePoint(startPoint, targetPoint);
        // Assignment replaces any earlier subscribers rather than adding to them.
        this.A_timeArrive = _timeArrive;
        this.transform.position = startPoint;
        this.Active();
    }

    public void Active()
    {
        this.move = true;
    }

    private Vector3 CalculateCubicBezierPoint(float t)
    {
        float u = 1 - t;
        float tt = t * t;
        return (u * u) * startPoint + (2 * t * u) * middlePoint + (tt) * targetPoint;
    }

    /// <summary>
    /// The middle point's x and y sit halfway between the points, and z comes from the startPoint
    /// field, which SetInformation sets first. With changeHighMiddle, start (0,0) and target (4,2)
    /// give a midpoint of (2,1) and a height of (2/2)·1.5 = 1.5, so the result is (2,2.5).
    /// </summary>
    public Vector3 SetMiddlePoint(Vector3 _startPoint, Vector3 _targetPoint)
    {
        middlePoint = new Vector3(
            _startPoint.x + (_targetPoint.x - _startPoint.x) / 2,
            _startPoint.y + (_targetPoint.y - _startPoint.y) / 2,
            startPoint.z);

        this.SetHeightMiddle(_startPoint, _targetPoint);
        middlePoint = new Vector3(middlePoint.x, middlePoint.y + heightMiddlePoint, middlePoint.z);
        return middlePoint;
    }
    /// <summary>
    /// With changeHighMiddle false, the inspector value of heightMiddlePoint is used unchanged.
    /// </summary>
    public void SetHeightMiddle(Vector3 _start, Vector3 _target)
    {
        if (changeHighMiddle)
        {
            heightMiddlePoint = (_target.y - _start.y) / 2 * 1.5f;
        }
    }
}
