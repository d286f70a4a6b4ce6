/*
 * One lane at the checkpoint. It has a used flag that PlaceManager reserves and frees, and a
 * barrier object that is shown while the gate is closed.
 */
using UnityEngine;

public class Place : MonoBehaviour
{
    [SerializeField] private bool _use;
    [SerializeField] private GameObject gate;//closed barrier of this lane

    public void LoadingBeforeStartGame()
    {
        _use = false;
        SetOpenGate(false);
    }
    public bool ReturnUse()
    {
        return _use;
    }
    public void SetUse(bool _bool)
    {
        _use = _bool;
    }
    public Vector3 ReturnPos()
    {
        return transform.position;
    }
    public void SetOpenGate(bool _open)
    {
        gate.SetActive(!_open);
    }
}
