/*
 * Vehicle catalogue asset, loaded on demand from Resources, that groups normal and VIP car looks,
 * some of them by door count. VIP cars carry a price and a purchase flag kept in PlayerPrefs.
 */
using System;
using UnityEngine;


[CreateAssetMenu(menuName = "DataBase/TypeCars")]
public class DataTypeVehicle : ScriptableObject
{
    static DataTypeVehicle _refrence;
    /// <summary>
    /// Loads the asset from Resources at DataBases/TypeCars the first time it is read while no
    /// reference is held.
    /// </summary>
    public static DataTypeVehicle Instance{
        get{
            if (_refrence==null)
            {
                _refrence = Resources.Load<DataTypeVehicle>("DataBases/TypeCars");
            }
            return _refrence;
        }
    }


    [Serializable]
    public class VipVehicle{
        public string name;
        public DataSpriteVehicle spriteVehicle;
        public TypeVipCar typeVipCar;
        
        public CurrencyManager.CurrencyNeeded currencyNeed;
        
        /// <summary>
        /// A car with a zero price counts as bought. Otherwise the flag is read from PlayerPrefs
        /// under "isBuy" plus the enum name, for example "isBuyBenz".
        /// </summary>
        public bool isBuy{
            get{
                if (currencyNeed.count==0)
                {
                    return true;
                }

                if (PlayerPrefs.GetInt("isBuy"+typeVipCar)== 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // Stores 1 or 0; for a free car the getter returns true whatever is stored.
            set{
                if (value)
                {
                    PlayerPrefs.SetInt("isBuy"+typeVipCar, 1);
                }else{
                    PlayerPrefs.SetInt("isBuy"+typeVipCar,0);
                }
            }
        }

    }
    [Serializable]
    public class VipVehicle_TwoDoors{
        public VipVehicle[] vipCars;
    }
    [Serializable]
    public class VipVehicle_FourDoors
    {
        public VipVehicle[] vipCars;
    }
    [Serializable]
    public class VipVehicle_MustWhite
    {
        public VipVehicle[] vipCars;
    }
    [Serializable]
    public class NormalVehicle{
        public DataSpriteVehicle spriteVehicle;
    }
    [Serializable]
    public class NormalVehicle_TwoDoors{
        public NormalVehicle[] normalCars;
    }
    [Serializable]
    public class NormalVehicle_FourDoors{
        public NormalVehicle[] normalCars;
    }
    [Serializable]
    public class Normal_MustWhite
    {
        public NormalVehicle[] normalCars;
    }
    /// <summary>
    /// The member names are part of the isBuy save keys, so renaming one loses the purchases saved
    /// under the old name.
    /// </summary>
    public enum TypeVipCar{
        Tigoo7,
        Benz,
        Mustang
    }

    public VipVehicle[] vipCars;
    public NormalVehicle[] normalCars;

    public NormalVehicle_TwoDoors normalVehicle_TwoDoors;
    public NormalVehicle_FourDoors normalVehicle_FourDoors;

    public VipVehicle_TwoDoors vipVehicle_TwoDoors;
    public VipVehicle_FourDoors vipVehicle_FourDoors;
    /// <summary>
    /// Each instance replaces the shared reference when constructed, so Instance returns the most
    /// recently created asset while it is still alive.
    /// </summary>
    public DataTypeVehicle(){
        _refrence = this;
    }
}      
