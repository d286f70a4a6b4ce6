/*
 * Page indicator: SetInfo turns every circle off, then lights only the one at _index, which must
 * be a valid array index.
 */
using UnityEngine;

public class ShowerCarShop_Circles : MonoBehaviour
{
    [SerializeField] GameObject[] objCirclesFull;

    public void SetInfo(int _index)
    {
        DeActiveAllObject();
        objCirclesFull[_index].SetActive(true);
    }

    public void DeActiveAllObject()
    {
        for (int i = objCirclesFull.Length - 1; i >= 0; i--)
        {
            objCirclesFull[i].SetActive(false);
        }
    }
}
