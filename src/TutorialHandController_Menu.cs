/*
 * Shows a menu hand pointer as a child of a given transform. SetInfo converts the requested world
 * point to a canvas point when needed, then re-parents the hand and shows or hides it. Hiding
 * always returns the hand to trMainParent first.
 */
using Newtonsoft.Json;
using UnityEngine;

public class TutorialHandController_Menu : MonoBehaviour
{
    [SerializeField] private Canvas canvas;
    [SerializeField] private RectTransform tr;
    [SerializeField] private Vector2 offset;
    [SerializeField] private RectTransform trMainParent;

    private bool isActive;
    private Vector3 pos;

    public void LoadingBeforeStartGame()
    {
        // The hand is hidden at startup unless SetInfo has already shown it.
        if (isActive == false)
        {
            SetActive(false);
        }
    }

    public void LoadingBeforeEndGame()
    {

    }

    public void SetInfo(bool _active, Transform _tr, Vector3 _pos, bool _isUi)
    {
        pos = _pos;
        if (_active == true && _isUi == false)
        {
            // The point is converted only when the hand is being shown and the point is not
            // already a UI point.
            pos = ConvertWorldPointToUiPoint.Instance.ReturnPoint(canvas, pos);
        }

        ChangeTrParentHand(_tr);
        SetActive(_active);
    }

    public void SetActive(bool _bool)
    {
        isActive = _bool;
        if (!_bool)
        {
            // Re-parenting before deactivation keeps the hand out of the target's hierarchy once
            // it is hidden.
            SetTr_MainParent();
        }
        gameObject.SetActive(_bool);
    }

    public void SetPos(Transform _tr, Vector2 _pos)
    {
        tr.position = Vector3.zero;
        tr.position = _pos + offset;
    }

    public void ChangeTrParentHand(Transform _tr)
    {
        tr.parent = _tr;
        // The final anchoredPosition of zero decides the result: the hand sits on the new parent's
        // anchor. Scale is reset because re-parenting keeps world scale.
        tr.position = Vector3.zero;
        tr.anchoredPosition = Vector3.zero;
        tr.localScale = new Vector3(1, 1, 1);
    }

    public void SetTr_MainParent()
    {
        tr.parent = trMainParent;
    }
}
