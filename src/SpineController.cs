/*
 * Wraps an Animator's Move, Angry and Task flags, caching each one so a parameter is written only
 * when its value changes.
 */
using UnityEngine;

public class SpineController : MonoBehaviour
{
    [SerializeField] MeshRenderer meshRenderer;
    [SerializeField] Animator an;

    bool move, angry, task;

    /// <summary>
    /// Does nothing without an animator. The setters skip any flag whose cached value is already
    /// false.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        if (an != null)
        {
            SetWalking(false);
            SetAnTask(false);
            SetAngry(false);
        }
    }
    public void SetWalking(bool _bool)
    {
        if (move != _bool)
        {
            move = _bool;
            an.SetBool("Move", move);
        }
    }
    /// <summary>
    /// Clears the animator parameter without touching the cached flag, so ChangeAgain_PlayGame can
    /// later restore the cached move and task states.
    /// </summary>
    public void EndAnWalk_EndGame()
    {
        an.SetBool("Move", false);
    }
    public void SetAngry(bool _bool)
    {
        if (angry != _bool)
        {
            angry = _bool;
            an.SetBool("Angry", angry);
        }
    }
    public void SetAnTask(bool _bool)
    {
        if (task != _bool)
        {
            task = _bool;
            an.SetBool("Task", task);
        }

    }
    public void EndAnTask_EndGame()
    {
        an.SetBool("Task", false);
    }
    public void ChangeAgain_PlayGame()
    {
        an.SetBool("Task", task);
        an.SetBool("Move", move);
    }

    public MeshRenderer ReturnMeshRenderer()
    {
        return meshRenderer;
    }

    public void ZeroLocalPos()
    {
        transform.localPosition = Vector3.zero;
    }
    public void UnitScale()
    {
        transform.localScale = new Vector3(1, 1, 1);
    }
}
