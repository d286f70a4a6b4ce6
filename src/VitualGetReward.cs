/*
 * Passes pool requests straight to its ZigZagMove: Info forwards the start, target, sprite and UI
 * flag, and ReturnIsActive reports whether the ZigZagMove is active.
 */
using UnityEngine;
using UnityEngine.UI;
using RTLTMPro;

public class VitualGetReward : MonoBehaviour
{
    [SerializeField]
    private ZigZagMove zigZagMove;


    public void Info(Vector3 _trStart, Transform _trTarget, Sprite _sprite, bool _isUi)
    {
        zigZagMove.SetInfo(_trStart, _trTarget, _sprite, _isUi);
    }

    public bool ReturnIsActive()
    {
        return zigZagMove.ReturnIsActive();
    }

}
