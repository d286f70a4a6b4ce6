/*
 * Marks a scene slot as taken when its transform is handed out. LoadingBeforeStartGame frees it
 * again.
 */
using UnityEngine;

public class Menu_Place : MonoBehaviour
{
    [SerializeField] private bool _use;
    public void LoadingBeforeStartGame()
    {
        _use = false;
    }
    public void LoadingBeforeEndGame()
    {

    }
    public bool ReturnUse()
    {
        return _use;
    }
    public Transform ReturnLocalPos()
    {
        _use = true;
        return transform;
    }
}
