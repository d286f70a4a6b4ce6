/*
 * Level progression asset, loaded on demand from Resources, made of sections that each name a city
 * and list its levels. Progress lives in PlayerPrefs as the unlocked section index, a level index
 * per section and a finished flag per level. After a level is won, CheckIndexSection advances the
 * section if the run was in the newest one, then marks that section's current level finished and
 * moves its index on. OnValidate renames sections and levels, and those names are part of the save
 * keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[CreateAssetMenu(menuName = "DataBase/Levels")]

public class MetaLevels : ScriptableObject
{
    static MetaLevels _refrence;

    public static MetaLevels Instance
    {
        get
        {
            // Loads DataBases/Levels/MetaLevels from Resources the first time it is read while no
            // reference is held.
            if (_refrence == null)
            {
                _refrence = Resources.Load<MetaLevels>("DataBases/Levels/MetaLevels");
            }
            return _refrence;
        }
    }

    public List<SectionLevels> sectionLevels;

    int beforeIndexSection;


    /// <summary>
    /// Unlocked section index, 0 when nothing has been saved yet.
    /// </summary>
    public int IndexSectionLevels
    {
        get
        {
            return PlayerPrefs.GetInt("IndexSectionLevels",0);
        }
        set
        {
            PlayerPrefs.SetInt("IndexSectionLevels", value);
        }
    }

    [Serializable]
    public class SectionLevels{
        #region Data
    public string nameSection;

    [Header("->*City*")]
    public CityType cityType;

    [Header("->*InfoBin*")]
    public int indexBin;
    public BinData binData;

    [Serializable]
    public class Level
    {

        [Header("->Name Level")]
        public string name;
        [Header("->Data Level")]
        public Dataset_Level level;
        [Header("->City")] 
        public CityType cityType;
        [Header("->Currencies")]
        public List<CurrencyManager.CurrencyNeeded> currencyies;
        [Header("->**PwerUps Donot Exist in Level**")]
        public TypePowerUp[] PowerUpsDoNotExist;
        [Header("->**Boosters Donot Exist in Level**")]
        public TypeBooster[] BoostersDoNotExist;

        [Header("->*LevelUpgrades*")]
        public List<DataUpgradeForLevel> ListUpgrades;
        

        [Header("->*Donot Touch*")]
        [Header("->PwerUps Exist in Level")]
        public TypePowerUp[] typePowerUp;
        [Header("->*Boosters Exist in Level*")]
        public TypeBooster[] typeBoosters;

        /// <summary>
        /// The key is "finished" plus the city name plus the level name, so renaming a level or
        /// changing its city loses the saved flag.
        /// </summary>
        public bool finished
        {
            get
            {
                return PlayerPrefs.GetInt("finished"+cityType+name) == 1 ? true : false;
            }
            set
            {
                if (value)
                {
                    PlayerPrefs.SetInt("finished"+cityType+name, 1);
                }
                else
                {
                    PlayerPrefs.SetInt("finished"+cityType+name, 0);
                }
            }
        }
    }

    [Serializable]
    public class DataUpgradeForLevel{
        public TypeItemUpgrade itemUpgrade;
        public int index;
    } 
    
    
    [Header("->*Levels*")]
    public List<Level> levels;
    
    
    #endregion
    #region SAVE&LOAD

    /// <summary>
    /// Keyed by section name, for example "IndexLevelInSectionSection_00"; it reaches levels.Count
    /// once every level in the section is done.
    /// </summary>
    public int IndexLevel
    {
        get
        {
            return PlayerPrefs.GetInt("IndexLevelInSection"+nameSection, 0);
        }
        set
        {
            PlayerPrefs.SetInt("IndexLevelInSection"+nameSection, value);
        }
    }

    #endregion
    
}

   
    #region Function
    #region OnValidate
    /// <summary>
    /// Rewrites names from list positions, so section 1, level 2 becomes "Level_12" in
    /// "Section_01". Reordering the lists in the inspector therefore changes which saved progress
    /// each entry reads.
    /// </summary>
    private void OnValidate()
    {
        for (int i = 0; i < sectionLevels.Count; i++)
        {
            sectionLevels[i].nameSection = "Section_0"+i;
            for (int j = sectionLevels[i].levels.Count - 1; j >= 0; j--)
            {
                sectionLevels[i].levels[j].name = "Level_" + i + j;
            }
        }
    }
    #endregion

    #region SAVE & LOAD

    public void CheckIndexSection(int _indexSectionRun)
    {
         // Only a win in the newest unlocked section unlocks the next one; replaying an older
         // section leaves IndexSectionLevels unchanged.
         if (_indexSectionRun==IndexSectionLevels)
        {
            AddIndexSectionLevels();            
        }
        
        AddIndexLevelInSectionLevels(_indexSectionRun);
    }

    /// <summary>
    /// Caps at the last section: with three sections, index 2 becomes 3 and is set back to 2.
    /// </summary>
    public void AddIndexSectionLevels()
    {
        beforeIndexSection = IndexSectionLevels;
        IndexSectionLevels++;
        if (IndexSectionLevels >= sectionLevels.Count)
        {
            IndexSectionLevels = (sectionLevels.Count)- 1;
        }
    }
    public void AddIndexLevelInSectionLevels(int _indexSection)
    {
        // A finished section keeps IndexLevel at levels.Count, which LevelManager reads as finished.
        if (sectionLevels[_indexSection].IndexLevel >= sectionLevels[_indexSection].levels.Count)
        {
            return;
        }
        // Marks the level at the saved index finished, then advances. With five levels and
        // IndexLevel 4, level 4 is marked finished and IndexLevel becomes 5, after which later
        // calls return early.
        sectionLevels[_indexSection].levels[sectionLevels[_indexSection].IndexLevel].finished=true;
        sectionLevels[_indexSection].IndexLevel++;
    }
    

    /// <summary>
    /// Returns the saved unlocked section index.
    /// </summary>
    public int ReturnIndexSection(){
        return IndexSectionLevels;
    }

    
    
    #endregion
   #endregion
}
