/*
 * Pooled soldier figure. Active claims it, places it at the given parent's origin and shows it
 * idle; Deactive frees and hides it.
 */
using System.Collections;
using UnityEngine;

public class spawnSoldier : MonoBehaviour
{
    public GameObject obj;
    public SpineController spineController;
    public Transform tr;
    public UnityEngine.Rendering.SortingGroup sortingGroup;
    public float layer;

    public bool use;
    public void Active(Transform _trParent, int _layer)
    {
        use = true;

        SetPosAndSetLayer(_trParent, _layer);

        RunAnIdle();
        obj.SetActive(true);

    }
    public void Deactive()
    {
        use = false;
        obj.SetActive(false);
    }
    public void SetPosAndSetLayer(Transform trParent, int _order)
    {

        tr.parent = trParent;
        tr.localPosition = Vector3.zero;
        // Draws five orders above the given layer; for example, a layer of 3 becomes 8.
        sortingGroup.sortingOrder = _order + 5;
    }
    public bool GetUse()
    {
        return use;
    }

    public void RunAnIdle()
    {
        spineController.SetWalking(false);
    }
    /// <summary>
    /// Must be run with StartCoroutine; walking starts 0.2 seconds later.
    /// </summary>
    public IEnumerator RunAnMove()
    {
        yield return new WaitForSeconds(0.2f);
        spineController.SetWalking(true);
    }

}
