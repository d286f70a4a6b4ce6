/*
 * Passes a face part's offset straight to its SetPivotImage component.
 */
using UnityEngine;

public class ComponentOfFace : MonoBehaviour
{

    [SerializeField ]SetPivotImage setPivotImage;

    public void SetPivot(Vector3 _offset)
    {
        setPivotImage.SetPivot(_offset);
    }
}
