/*
 * Keeps a 2D object's draw order tied to its height: the lower it sits on screen, the higher its
 * sorting order, so it draws in front. The order can be set once from the current position, set
 * from a given value, or refreshed each LateUpdate while change is on.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class LayerSetting : MonoBehaviour
{
    public SpriteRenderer srObject;
    public MeshRenderer meshRenderer;
    public SortingGroup sortingGroup;
    [SerializeField] private int Offset;
    /// <summary>
    /// Last amount passed to SetLayer, in hundredths of a world unit; LateUpdate compares the
    /// current height against it.
    /// </summary>
    public float y;
    public float distance = 1f;
    public float posY;
    public int defultLayer;
    public bool change;
    // Start is called before the first frame update
    void Start()
    {

    }

    public void SetMeshRenderer(MeshRenderer _meshRenderer)
    {
        meshRenderer = _meshRenderer;
    }
    public void SetLayerOrder(float _layer)
    {
        SetLayer((int)(_layer * 100));
    }

    public void SetFirstOrderLayer()
    {
       
       
        SetLayer((int)(transform.position.y * 100));
        posY = transform.position.y;
      


    }
 
    void LateUpdate()
    {
       
        // distance is measured in those same hundredths, so the default of 1 re-sorts after about
        // 0.01 units of vertical movement.
        if (change == true && Mathf.Abs(y - (transform.position.y * 100)) >= distance)
        {
            SetLayer((int)(transform.position.y * 100));
            posY = transform.position.y;

        }
    }
    public void SetLayer(int _amount)
    {
        if (srObject != null)
        {
            // Example: a y of 2.35 gives an amount of 235 and an order of Offset − 235. When a
            // sprite renderer is set, the mesh renderer is ignored.
            srObject.sortingOrder = -_amount + Offset;
            y = _amount;
        }
        else if(meshRenderer != null)
        {
            meshRenderer.sortingOrder = -_amount + Offset;
            y = _amount;
        }

        if (sortingGroup != null)
        {
            sortingGroup.sortingOrder = -_amount + Offset;
            y = _amount;
        }
          
    }
    public void OnChangeLayer()
    {
        if(srObject != null)
        {
           
            srObject.sortingOrder = defultLayer;
            y = srObject.sortingOrder;
            

        }
        change = true;

    }
    public void ChangeLayer(bool _bool)
    {
        change = _bool;
    }
    public int GetLayerSortingGroup()
    {
        return sortingGroup.sortingOrder;
    }
    


}
