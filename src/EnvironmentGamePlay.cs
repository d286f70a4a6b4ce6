/*
 * Skins the gameplay backdrop for each city. LoadingBeforeLoadCity swaps the road sprite and the
 * front and back police gate-room sprites from the city data; the other loading hooks do nothing.
 */
using UnityEngine;

public class EnvironmentGamePlay : MonoBehaviour
{
    [SerializeField] private SpriteRenderer road;
    [SerializeField] private SpriteRenderer frontRoomGatePolice;
    [SerializeField] private SpriteRenderer backRoomGatePolice;

    #region LoadingManagerFunctions
    public void LoadingBeforeLoadGame()
    {
    }
    public void LoadingBeforeLoadCity(DataCity _dataCity)
    {
        road.sprite = _dataCity.sprite_Road;
        frontRoomGatePolice.sprite = _dataCity.sprite_FrontRoomGatePolice;
        backRoomGatePolice.sprite = _dataCity.sprite_BackRoomGatePolice;
    }
    public void LoadingBeforeStartGame()
    {
    }
    public void LoadingBeforeLoadLevel(MetaLevels.SectionLevels.Level _levelData)
    {
    }
    public void LoadingBeforeEndGame()
    {
    }
    #endregion
}
