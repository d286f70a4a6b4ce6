/*
 * Holds the tuning for a water bottle power-up: a time and an added value, an ordered list of
 * capacity tiers with their upgrade cost, and one skip setting. The player's current tier and skip
 * positions are not stored in the asset but in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using static CurrencyManager;

[CreateAssetMenu(menuName = "DataPowerUp/WaterBottle")]
public class DataWaterBattle : ScriptableObject
{
    public int timeFill;
    public int valueAdd;

    public List<DataCapecity> dataCapacities;

    [System.Serializable]
    public class DataCapecity
    {
        public int Capecity;
        public CurrencyNeeded currencyNeeded;
    }
    public DataSkip dataSkips;

    /// <summary>
    /// Persisted under a fixed PlayerPrefs key and 0 by default, so every asset of this type reads
    /// and writes the same tier index, and it is meant to index dataCapacities.
    /// </summary>
    public int indexDataCapecity
    {
        get { return PlayerPrefs.GetInt("IndexDataWaterBattleCapecity", 0); }
        set { PlayerPrefs.SetInt("IndexDataWaterBattleCapecity", value); }
    }


    [System.Serializable]
    public class DataSkip
    {
        public CurrencyManager.CurrencyName currencyName;
        public int amountCurrencyPerMinute;
        public int unitMinute;
        public int countCurrency; 
    }
    /// <summary>
    /// Also a fixed PlayerPrefs key shared by all assets of this type, defaulting to 0.
    /// </summary>
    public int indexDataSkip
    {
        get { return PlayerPrefs.GetInt("IndexDataSkip", 0); }
        set { PlayerPrefs.SetInt("IndexDataSkip", value); }
    }
}
