/*
 * Saves the map's local x position in PlayerPrefs when the game ends and restores it when the game
 * starts, keeping y and z as they are.
 */
using UnityEngine;

public class Menu_Enviroment_Map : MonoBehaviour
{
    [SerializeField] private Vector3 firstPos;


    #region SavePosMap
    private float posMap
    {
        // Falls back to firstPos.x when nothing has been saved yet.
        get { return PlayerPrefs.GetFloat("PosMap",firstPos.x); }
        set { PlayerPrefs.SetFloat("PosMap", value); }
    }

    #endregion

    public void LoadingBeforeStartGame()
    {
        SetPos();
    }


    public void LoadingBeforeEndGame()
    {
        SavePosMap();
    }

    private void SavePosMap()
    {
        posMap = this.transform.localPosition.x;
    }

    public void SetPos()
    {
        this.transform.localPosition = new Vector3(posMap, this.transform.localPosition.y, this.transform.localPosition.z);
    }
}
