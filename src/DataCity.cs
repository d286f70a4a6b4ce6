/*
 * City configuration asset: which checkpoint characters appear, the Spine controller for each, and
 * the road and gate-room sprites.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "DataBase/DataCity")]
public class DataCity : ScriptableObject
{
    public string        name;
    public CityType      CityType;
    public SpineController spine_policeMan;
    public bool existPoliceMan = true;
    public SpineController spine_GateSoldier;
    public bool existGuardSolider  = true;
    public bool existCheckTrunkSolider;
    public SpineController spine_chekTrunkAndBackSeat;
    public bool existInquireSolider;
    public SpineController spine_inquire;
    public bool existDog;
    public SpineController spine_Dog;
    public SpineController spine_SoldiderKeeperDog;

    [Header("Sptires")]
    public Sprite sprite_Road;
    public Sprite sprite_FrontRoomGatePolice;
    public Sprite sprite_BackRoomGatePolice;

    /// <summary>
    /// On every inspector change, resets the name field to CityType's text, so a manual edit to
    /// that field does not stick.
    /// </summary>
    private void OnValidate()
    {

        name = CityType.ToString();
    }
}
