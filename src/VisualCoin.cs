/*
 * Controls one flying coin. The manager first sets the arc height for a start and target, then
 * SetInformation hands the flight to CurveMove. On arrival, the coin runs the caller's action and
 * deactivates itself.
 */
using UnityEngine;

public class VisualCoin : MonoBehaviour
{
	[SerializeField] private Move move;
	[SerializeField] private Curve curve;
    [SerializeField] private CurveMove curveMove;

    CurveManager curveManager
    {
        get
        {
            return CurveManager.instance;
        }
    }
    public void SetInformation(Vector3 _start, Vector3 _target, float _timeArrive, System.Action _action)
    {
        // The caller's action runs before SetActive(false), so while it runs the coin is still
        // active.
        curveMove.SetInformation(_start, _target ,()=> 
        {
            _action();
            gameObject.SetActive(false);
        });
        
    }

    public void SetHeightCurveMove(Vector3 _start , Vector3 _target)
    {
        curveMove.SetHeightMiddle(_start, _target);
    }
    /// <summary>
    /// Alternate launch through Curve instead of CurveMove: prepares the curve, gives it the route
    /// and arrival callback, then starts it. Nothing happens when curve is null.
    /// </summary>
    public void Active(Vector3 _start, Vector3 _target, float _timeArrive , System.Action _action)
    {
        if(curve != null)
        {
            curve.CallAfterMake();
            curve.ReceiveInformation(_start, _target, _timeArrive, () =>
            {
                _action();
                gameObject.SetActive(false);
            });
        }

        if(curve != null)
        {
            curve.Active();
        }

    }
}
