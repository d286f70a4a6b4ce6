/*
 * Keeps a pool of Menu_Place slots: the loading calls reset every slot, and GetPos hands out free
 * ones in order.
 */
using Newtonsoft.Json.Bson;
using UnityEngine;

public class Menu_PlaceManager : MonoBehaviour
{
    [SerializeField] private Menu_Place[] trPlaces;
    public void LoadingBeforeStartGame()
    {
        for (int i = 0; i < trPlaces.Length; i++)
        {
            trPlaces[i].LoadingBeforeStartGame();
        }
    }
    public void LoadingBeforeEndGame()
    {
        for (int i = 0; i < trPlaces.Length; i++)
        {
            trPlaces[i].LoadingBeforeEndGame();
        }
    }

    /// <summary>
    /// First fit: with slots 0 and 1 taken, slot 2 is returned and marked as used. When every slot
    /// is taken, or the array is empty, it returns null.
    /// </summary>
    public Transform GetPos()
    {
        for (int i = 0; i < trPlaces.Length; i++)
        {
            if (!trPlaces[i].ReturnUse())
            {
                return trPlaces[i].ReturnLocalPos();
            }
        }
        return null;
    }
}
