/*
 * Vehicle look asset: side-view sprites, plate and ring sprites with their placement, a coin
 * ratio, allowed and excluded colors, and the sprites for a front view.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "DataBase/SpriteVehicle")]
public class DataSpriteVehicle : ScriptableObject
{
    
    public CountDoors countDoors;
    public Sprite body_color, wheels, body_main , body_Back;
    public Sprite body_shadow;
    public Sprite ring;
    public Sprite plaque;

    public Vector3 posPlque,ScalePlque, posFrontRing, posBackRing;
    public float ratioCoin;
    

    public DataSet_TypeColor[] colorsCanHave;
    public DataSet_TypeColor[] colorsCanNotHave;

   [Header("DataFront")]
    public DataFrontCar dataFrontCar;

    [System.Serializable]
    public class DataFrontCar{
        public Sprite body,color;
        public Vector3 posPlaque;
    }

}
