/*
 * Holds energy settings as a ScriptableObject asset: refill timing and amount, a table of
 * capacities, the full-refill price and the unlimited-energy state. The selected capacity slot and
 * the unlimited flag and timer are read from and written to PlayerPrefs on every access, so they
 * persist across sessions instead of living in the asset.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "DataBase/DataEnergy")]
public class DataEnergy : ScriptableObject
{
    public int timeGetAEnergy;
    public int valueAdd;
    public int[] capacities;
    public Sprite spriteEnergy;

    public CurrencyManager.CurrencyName currencyName;
    public CurrencyManager.CurrencyNeeded currencyNeeded_fullEnergy;

    public UnLimitEnergy unLimitEnrgy;

    /// <summary>
    /// Stored index into capacities, 0 until first set.
    /// </summary>
    public int indexCapacity
    {
        get
        {
            return PlayerPrefs.GetInt("IndexCapacityEnergy", 0);
        }
        set
        {
            PlayerPrefs.SetInt("IndexCapacityEnergy", value);
        }
    }

    /// <summary>
    /// Throws if the stored index falls outside capacities, so the array needs an entry for every
    /// index that can be saved.
    /// </summary>
    public int ReturnCapacity() => capacities[indexCapacity];

    [System.Serializable]
    public class UnLimitEnergy
    {
        public float timer
        {
            get
            {
                return PlayerPrefs.GetFloat("timeUnLimitEnergy", 0);
            }
            set
            {
                PlayerPrefs.SetFloat("timeUnLimitEnergy", value);
            }
        }
        /// <summary>
        /// Stored as 1 or 0, since PlayerPrefs has no bool type.
        /// </summary>
        public bool IsunLimit
        {
            get
            {
                if (PlayerPrefs.GetInt("UnLimitEnergy", 0) == 1)
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (value == true)
                {
                    PlayerPrefs.SetInt("UnLimitEnergy", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("UnLimitEnergy", 0);
                }
            }
        }

        /// <summary>
        /// Adds to any remaining time instead of replacing it, so two activations of 60 on a zero
        /// timer leave 120.
        /// </summary>
        public void Active(float _timer)
        {
            IsunLimit = true;
            AddTimer(_timer);
        }
        /// <summary>
        /// Clears only the flag; the stored timer keeps its value.
        /// </summary>
        public void DeActive()
        {
            IsunLimit = false;
        }
        public void AddTimer(float _value)
        {
            timer += _value;
        }
    }
}
