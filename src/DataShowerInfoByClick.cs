/*
 * Lookup asset of info cards, each a Type tag with an image and text, plus a shared click time.
 * GetInfo scans the array and returns the first entry whose type matches, or null when none does,
 * and OnValidate keeps each entry's name equal to its type.
 */
using UnityEngine;
using static DataShowerInfoByClick;
[CreateAssetMenu(menuName = "DataBase/DataShowerInfo")]
public class DataShowerInfoByClick : ScriptableObject
{
    public float timeClick;
    public Info[] Infos;
    /// <summary>
    /// With duplicate types, only the earliest matching entry is ever returned.
    /// </summary>
    public  Info GetInfo(Type _type)
    {
        for (int i = 0; i < Infos.Length; i++)
        {
            if (Infos[i].type == _type)
            {
                return Infos[i];
            }
        }
        return null;
    }
    private void OnValidate()
    {
        for (int i = 0; i < Infos.Length; i++)
        {
            Infos[i].name = Infos[i].type.ToString();
        }
    }

    [System.Serializable]
    public class Info
    {
        public string	name;
        public Type		type;
        public Sprite	img;
        [TextArea]
        public string	description;
    }

    /// <summary>
    /// Members are grouped by prefix, and their values are implicit and follow declaration order.
    /// Unity serializes enums as integers, so inserting a member shifts the stored meaning of every
    /// member after it.
    /// </summary>
    public enum Type
    {
        Win_UnitPass,
        Win_Time,

        Goal_Coin,
        Goal_RecordTrubledUnits,
        Goal_ConsentUnit,
        Goal_UnitPass,

        Codition_EndPatienceUnit,
        Condition_DoNotWrong,
        Condition_FindSpecialUnit,
        Condition_AngryUnit,

        Booster_KeepingGateSoldierAwake,
        Booster_GiveMoreCoin,
        Booster_SpecialInspection,
        Booster_ClosedRoad,

        PowerUp_IdentityPerson,
        PowerUp_CarCardMachine,
        PowerUp_DroneRobot,
        PowerUp_Musician,
        PowerUp_Seller,
        PowerUp_ExtraTime,
        PowerUp_ExtraUnit,
        PowerUp_Again
    }
}
