using UnityEngine;
using UnityEngine.UI;
public class ConvertWorldPointToUiPoint : MonoBehaviour
{
    private static ConvertWorldPointToUiPoint _refrence;
    public static ConvertWorldPointToUiPoint Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<ConvertWorldPointToUiPoint>();
            }
            return _refrence;
        }
    }
    private void Awake()
    {
        _refrence = this;
    }

    public Vector3 ReturnPoint(Canvas _canvas, Vector3 _WorldPoint)
    {
        return worldToUISpace(_canvas, _WorldPoint);
    }
    public Vector3 worldToUISpace(Canvas parentCanvas, Vector3 worldPos)
    {

        //Convert the world for screen point so that it can be used with ScreenPointToLocalPointInRectangle function
        Vector3 screenPos = Camera.main.WorldToScreenPoint(worldPos);
        Vector2 movePos;

        //Convert the screenpoint to ui rectangle local point
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, screenPos, parentCanvas.worldCamera, out movePos);
        //Convert the local point to world point
        return parentCanvas.transform.TransformPoint(movePos);
    }

}
