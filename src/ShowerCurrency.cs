/*
 * Holds an image and movement components for one currency icon. SetInfo assigns the sprite, then
 * passes the start and target positions to SetInfoMove.
 */
using UnityEngine;

public class ShowerCurrency : MonoBehaviour
{
    [SerializeField]
    UnityEngine.UI.Image image;
    [SerializeField]
    Move move;
    [SerializeField]
    Curve curve;
    [SerializeField]
    CurveMove curveMove;

    /// <summary>
    /// Reads the static CurveManager.instance on each access instead of a serialized reference.
    /// </summary>
    [SerializeField]
    CurveManager curveManager { get { return CurveManager.instance; } }
    public void SetInfo(Sprite _sprite, Vector3 _startPos, Vector3 _targetPos)
    {
        SetImage(_sprite);
        SetInfoMove(_startPos, _targetPos);
    }
    public void SetImage(Sprite _sprite)
    {
        image.sprite = _sprite;
    }


    public void SetInfoMove(Vector3 _start, Vector3 _target)
    {
    }

}
