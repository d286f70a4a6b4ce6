/*
 * Defines the achievement table as a ScriptableObject asset: medal colors and a list of sections,
 * each with an ordered list of stages holding explanation text, type, target, reward and city
 * settings. The asset holds only design data. Player progress is kept in PlayerPrefs behind
 * properties: the current stage index and the completed flag are keyed by section name, and the
 * current count is keyed by achievement type. Instance loads the asset from a Resources path on
 * first use and caches it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[CreateAssetMenu(menuName = "DataBase/AchivmentData")]
public class AchivmentsData : ScriptableObject
{
    #region Fields

    private static AchivmentsData _refrence;
    public Color[] colorsMedal;
    public List<SectionAchivments> sectionAchivments;

    #endregion Fields

    #region Properties

    public static AchivmentsData Instance
    {
        get
        {
            if (_refrence == null)
            {
                // Yields null, and tries again on the next access, when no asset exists at this
                // Resources path.
                _refrence = Resources.Load<AchivmentsData>("Achivment/AchivmentsData");
            }
            return _refrence;
        }
    }

    #endregion Properties

    #region Methods
    private void OnValidate()
    {
    }

    #endregion

    /// <summary>
    /// Values are turned into PlayerPrefs keys with ToString, so renaming a member starts its saved
    /// count over from 0.
    /// </summary>
    public enum TypeAchivment
    {
        crossVehicle,
        CheckIdentityCard,
        CheckCarCard,
        CheckPersonBackSeat,
        CheckTrunk,
        CheckDog,
        CheckInquire,
        GetEscapeUnitByPolicaCar,
        GetSpecialUnit,
        GetHappyUnit,
        empty
    }

    #region class


    [Serializable]
    public class SectionAchivments
    {
        #region Fields

        public string name;
        public List<InfoAchivments> infoAchivment;

        #endregion Fields

        #region Properties
        /// <summary>
        /// Keyed by name, so two sections with the same name share one stage index, and renaming a
        /// section starts it again at 0.
        /// </summary>
        public int indexInfoAchivment
        {
            get
            {
                return PlayerPrefs.GetInt("IndexInfoAchivment" + name, 0);
            }
            set
            {
                PlayerPrefs.SetInt("IndexInfoAchivment" + name, value);
            }
        }
        public bool completed
        {
            get
            {
                // Any stored value other than 1 reads as not completed.
                return PlayerPrefs.GetInt("Completed" + name, 0) == 1;
            }
            set
            {
                if (value == true)
                {
                    PlayerPrefs.SetInt("Completed" + name, 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Completed" + name, 0);
                }
            }
        }
        #endregion Properties
    }
    [Serializable]
    public class InfoAchivments
    {
        #region Fields



        [TextArea]
        public string explanation;
        public TypeAchivment typeAchivment;
        public int targetValue;
        public CurrencyManager.CurrencyNeeded reward;
        [Header("NeedLevel")]
        public bool IsNeedLevel;
        public int indexNeedSection;
        public List<CityType> openInCities;
        public List<CityType> ClosedInCities;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Keyed only by type, so every stage in every section with this type reads and writes the
        /// same stored count.
        /// </summary>
        public int nowValue
        {
            get
            {
                return PlayerPrefs.GetInt("nowValueAchivment" + typeAchivment.ToString(), 0);
            }
            set
            {
                PlayerPrefs.SetInt("nowValueAchivment" + typeAchivment.ToString(), value);
            }
        }


        #endregion Properties
    }
    #endregion class

}
