/*
 * Stores the patience bonus set through SetInformation, which PoliceManager reads back for its
 * callers.
 */
using UnityEngine;

public class PoliceStation : MonoBehaviour
{
    [SerializeField] private float addAmountPatience;

    public void SetInformation(float _addAmountPatience)
    {
        addAmountPatience = _addAmountPatience;
    }
    public float ReturnAddAmountPatience()
    {
        return addAmountPatience;
    }
}
