/*
 * Moves a transform along a quadratic Bezier curve from a start to a target over timeMove seconds,
 * firing a one-shot action partway. ReceiveInformation sets the endpoints, time and action. Active
 * then computes the middle control point and starts the motion. Update advances t from 0 to 1 and
 * deactivates the object at the end, which marks it free in CurveManager's pool.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;

//https://catlikecoding.com/unity/tutorials/curves-and-splines/ //website
[RequireComponent(typeof(LineRenderer))]
public class Curve : MonoBehaviour
{
    public int SEGMENT_COUNT = 50;
    public Transform tr;
    public Vector3 startPos;
    public Vector3 TargetPos;
    public Vector3 CenterTwoPoints;
    public Vector3 newPointBetWeenTwoPoints;
    [SerializeField]
    private float DownCenterPoint;
    [SerializeField]
    private float Height;
    [SerializeField]
    UnityEngine.UI.Image image;


    [SerializeField]
    private float timeMove; //its goats thrue all path
    [SerializeField]
    private float minTimeMove;
    [SerializeField]
    private float maxTimeMove;
    [SerializeField]
    private float timeActiveAction;
    [SerializeField]
    private float minTimeActiveAction;
    [SerializeField]
    private float maxTimeActiveAction;
    private event Action action;
    public bool move = false;
    private float t;
    public Vector3[] controlPoints;

    private int curveCount;
    private int layerOrder;


    /// <summary>
    /// Called by CurveManager after instancing. Three control points give curveCount 1, and the
    /// object starts inactive.
    /// </summary>
    public void CallAfterMake()
    {
        controlPoints = new Vector3[3];
        curveCount = controlPoints.Length / 3;
        gameObject.SetActive(false);
    }
    public void StartGame()
    {
        timeActiveAction = minTimeActiveAction;
        timeMove = minTimeMove;
    }
    public void ReceiveInformation(Vector3 _startPos, Vector3 _targetPos, float _time, Action _action)
    {
        this.startPos = _startPos;
        this.TargetPos = _targetPos;
        this.timeMove = _time;
        this.action = _action;
        tr.position = startPos;
    }
    public void Active()
    {
        this.gameObject.SetActive(true);
        t = 0;
        this.ComputingCenter();
    }
    private void Update()
    {
        if (move)
        {
            // t runs from 0 to 1, so timeActiveAction is a fraction of the path; 0.8 fires the
            // action at 80 percent. The action is cleared after one call.
            if (t >= timeActiveAction)
            {
                if (action != null)
                {

                    action();
                    action = null;
                }
            }
            if (t < 1)
            {
                tr.position = CalculateCubicBezierPoint(t);
                t += (Time.deltaTime / timeMove);
            }
            else
            {
                move = false;
                t = 0;
                gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// With DownCenterPoint 1 and Height 2, start (0,0,0) and target (4,4,0) give center (2,2,0),
    /// shifted to (1,1,0), and control point (2,2,0). Flipping Height's sign to match the shifted
    /// center's y keeps the control point's y at zero or above.
    /// </summary>
    public void ComputingCenter()
    {
        CenterTwoPoints = (startPos + TargetPos) / 2;
        CenterTwoPoints = (new Vector3(CenterTwoPoints.x - this.DownCenterPoint, CenterTwoPoints.y - this.DownCenterPoint, CenterTwoPoints.z));
        if ((CenterTwoPoints.y < 0 && this.Height > 0) || (CenterTwoPoints.y > 0 && this.Height < 0))
        {
            this.Height *= -1;
        }
        newPointBetWeenTwoPoints = new Vector3(CenterTwoPoints.x * Height, CenterTwoPoints.y * Height, CenterTwoPoints.z);
        controlPoints[0] = startPos;
        controlPoints[1] = newPointBetWeenTwoPoints;
        controlPoints[2] = TargetPos;
        move = true;
    }
    /// <summary>
    /// Evaluates (1-t)²·start + 2t(1-t)·control + t²·target, with newPointBetWeenTwoPoints as the
    /// control point.
    /// </summary>
    private Vector3 CalculateCubicBezierPoint(float t)
    {
        float u = 1 - t;
        float tt = t * t;
        return (u * u) * startPos + (2 * t * u) * newPointBetWeenTwoPoints + (tt) * TargetPos;
    }
}
