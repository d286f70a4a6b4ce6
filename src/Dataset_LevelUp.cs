/*
 * Upgrade catalog asset, loaded lazily from Resources, listing per city which upgradeable items
 * exist and their tier data. Each City pairs fixed data (a DataUpGrade subclass with Info entries
 * holding values, costs and visuals) with a current index kept in PlayerPrefs. The key for that
 * index is built from the item's prefix plus nameSaveIndex. The index lives in player prefs and
 * not in the asset, so clearing PlayerPrefs returns every item to 0 without touching the asset.
 */
using System.Collections.Generic;
using UnityEngine;


[CreateAssetMenu(menuName = "DataBase/UpGrades")]
public class Dataset_LevelUp : ScriptableObject
{
    private static Dataset_LevelUp _refrence;
    /// <summary>
    /// Loaded from a fixed Resources path and cached; Resources.Load yields null when no asset is
    /// there, and then the next access tries again.
    /// </summary>
    public static Dataset_LevelUp Instance
    {
        get
        {
            if (_refrence == null && _refrence == null)
            {
                _refrence = Resources.Load<Dataset_LevelUp>("DataBases/UpGrades/UpGrades");
            }
            return _refrence;
        }
    }

    public int countNeedCoinForGem;
    public City[] city;

    [System.Serializable]
    public class City
    {
        public string nameCity;
        /// <summary>
        /// Suffix that separates one city's saved indices from another's; two cities with the same
        /// value would read and write the same keys.
        /// </summary>
        public string nameSaveIndex;

        #region->Gate

        [Header("*Gate*")]
        public bool IsExistGate;
        public Gates Gates;
        /// <summary>
        /// Reads and writes PlayerPrefs on every access, defaulting to 0; e.g. with nameSaveIndex
        /// "A" the key is "indexGateA". The setter stores any int, and Unity only flushes to disk
        /// on PlayerPrefs.Save or a clean quit.
        /// </summary>
        public int indexGate
        {
            get
            {
                return PlayerPrefs.GetInt("indexGate" + nameSaveIndex, 0);
            }
            set
            {
                PlayerPrefs.SetInt("indexGate" + nameSaveIndex, value);
            }
        }
        #endregion

        #region->CheckTrunk

        [Header("*CheckTrunkSoldier*")]
        public bool IsExistCheckTrunk;
        public CheckTrunkSoldier CheckTrunkSoldier;

        /// <summary>
        /// Same scheme as indexGate, with the prefix "indexCheckTrunk".
        /// </summary>
        public int indexCheckTrunk
        {
            get
            {
                return PlayerPrefs.GetInt("indexCheckTrunk" + nameSaveIndex, 0);
            }
            set
            {
                PlayerPrefs.SetInt("indexCheckTrunk" + nameSaveIndex, value);
            }
        }
        #endregion

        #region->InquirySoldier

        [Header("*InquirySoldier*")]
        public bool IsExistInquirySoldier;
        public InquirySoldier InquirySoldier;

        /// <summary>
        /// Same scheme, with the prefix "indexInquirySoldier".
        /// </summary>
        public int indexInquirySoldier
        {
            get
            {
                return PlayerPrefs.GetInt("indexInquirySoldier" + nameSaveIndex, 0);
            }
            set
            {
                PlayerPrefs.SetInt("indexInquirySoldier" + nameSaveIndex, value);
            }
        }
        #endregion

        #region->GateSoldier

        [Header("*GateSoldier*")]
        public bool IsExistGateSoldier;
        public GateSoldier GateSoldier;

        /// <summary>
        /// Same scheme, with the prefix "indexGateSoldier".
        /// </summary>
        public int indexGateSoldier
        {
            get
            {
                return PlayerPrefs.GetInt("indexGateSoldier" + nameSaveIndex, 0);
            }
            set
            {
                PlayerPrefs.SetInt("indexGateSoldier" + nameSaveIndex, value);
            }
        }
        #endregion

        #region->PoliceCars

        [Header("*PoliceCar*")]
        public bool IsExistPoliceCar;
        public PoliceCar policeCar;

        /// <summary>
        /// Same scheme, with the prefix "indexPoliceCar".
        /// </summary>
        public int indexPoliceCar
        {
            get
            {
                return PlayerPrefs.GetInt("indexPoliceCar" + nameSaveIndex, 0);
            }
            set
            {
                PlayerPrefs.SetInt("indexPoliceCar" + nameSaveIndex, value);
            }
        }
        #endregion

        #region->Penalty

        [Header("*Penalty*")]
        public bool IsExistPenalty;
        public Penalty Penalty;

        /// <summary>
        /// Same scheme, with the prefix "indexPenalty".
        /// </summary>
        public int indexPenalty
        {
            get
            {
                return PlayerPrefs.GetInt("indexPenalty" + nameSaveIndex, 0);
            }
            set
            {
                PlayerPrefs.SetInt("indexPenalty" + nameSaveIndex, value);
            }
        }
        #endregion

        #region->PoliceStation

        [Header("*PoliceStation*")]
        public bool IsExistPoliceStation;
        public PoliceStation policeStation;

        /// <summary>
        /// Same scheme, with the prefix "indexPoliceStation".
        /// </summary>
        public int indexPoliceStation
        {
            get
            {
                return PlayerPrefs.GetInt("indexPoliceStation" + nameSaveIndex, 0);
            }
            set
            {
                PlayerPrefs.SetInt("indexPoliceStation" + nameSaveIndex, value);
            }
        }
        #endregion

        #region->Dog

        [Header("*Dog*")]
        public bool IsExistDog;
        public Dog dog;

        /// <summary>
        /// Same scheme, with the prefix "indexDog".
        /// </summary>
        public int indexDog
        {
            get
            {
                return PlayerPrefs.GetInt("indexDog" + nameSaveIndex, 0);
            }
            set
            {
                PlayerPrefs.SetInt("indexDog" + nameSaveIndex, value);
            }
        }
        #endregion

        [Header("DoNotTouckMrRivers")]
        public Sprite spriteBack;
    }

    #region->class

    /// <summary>
    /// Shared shape for every upgradeable item: an item type, two strings of text, and an Infos
    /// array of entries.
    /// </summary>
    [System.Serializable]
	public  class DataUpGrade
    {
        [Header("*Infos*")]
        public TypeItemUpgrade typeItem;
        public string ImprovedItemDescription;
        public string titleItemUpgrade;
        public Info[] Infos; 


        [System.Serializable]
        public class Info
        {
            public bool IsExistBeginning;
            public float valueUpGrade;
            public List<CurrencyManager.CurrencyNeeded> currencies;

            [Header("*Do Not Touch Mr Rivers*")]
            public Sprite sprite; 
            public SpineController spine;
            public SpineController spine_Dog;
            public Vector3  localPosSpine;
        }
    }

    /// <summary>
    /// This and the subclasses below add no members and behave exactly like DataUpGrade.
    /// </summary>
    [System.Serializable]
    public class Gates : DataUpGrade {
    }

    [System.Serializable]
    public class CheckTrunkSoldier : DataUpGrade
    {

    }
    [System.Serializable]
    public class InquirySoldier : DataUpGrade
    {
     
    }

    [System.Serializable]
    public class GateSoldier : DataUpGrade {
      
    }
    [System.Serializable]
    public class PoliceCar : DataUpGrade
    {
      
    }
    [System.Serializable]
    public class Penalty : DataUpGrade
    {
      
    }
    [System.Serializable]
    public class Dog : DataUpGrade
    {
      
    }
    [System.Serializable]
    public class PoliceStation : DataUpGrade
    {
 
    }
    #endregion
}
