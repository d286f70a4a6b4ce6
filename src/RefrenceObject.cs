/*
 * Hides a target object while remembering its prior active state, then restores that state on
 * ActiveObject.
 */
using UnityEngine;

public class RefrenceObject : MonoBehaviour
{
    [SerializeField] private GameObject obj;

    private bool isActive;
    public void ActiveObject()
    {
        obj.SetActive(isActive);
    }
    public void DeActiveObject()
    {
        isActive = obj.activeSelf;
        obj.SetActive(false);
    }

}
