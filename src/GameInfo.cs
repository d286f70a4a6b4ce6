/*
 * Loads a shared settings asset from Resources and hands out coin prices from two configured
 * arrays, moving one entry further on each request. The position in each array is stored in
 * PlayerPrefs, so the progression survives restarts. Once the last entry is reached, that entry
 * keeps being returned.
 */
using UnityEngine;

[CreateAssetMenu(menuName ="Infortmation/GameInfo")]
public class GameInfo : ScriptableObject
{
    private static GameInfo _refrence;
    public static GameInfo Instance
    {
        get
        {
            if (_refrence == null)
            {
                // Loaded lazily from this Resources path on first access. If no asset is found
                // there, Instance stays null.
                _refrence = Resources.Load<GameInfo>("Information/GameInfo");
            }
            return _refrence;
        }
    }

    public int[] condition_coins;
    public int indexConditionCoins
    {
        set
        {
            PlayerPrefs.SetInt("IndexConditionCoins", value);
        }
        get
        {
            return PlayerPrefs.GetInt("IndexConditionCoins", 0);
        }
    }
    public int[] AddWin_Coins;
    public int indexAddWinCoins
    {
        set
        {
            PlayerPrefs.SetInt("indexAddWinCoins", value);
        }
        get
        {
            return PlayerPrefs.GetInt("indexAddWinCoins", 0);
        }
    }

    /// <summary>
    /// Returns the stored index and then advances it. With three prices, a stored 0 returns 0 and
    /// stores 1. A stored 3 is first clamped to 2, returns 2 and stores 3 again. An empty array
    /// clamps to -1, and the lookup throws.
    /// </summary>
    public int ReturnIndexConditionCoin()
    {
        if (indexConditionCoins >= condition_coins.Length)
        {
            indexConditionCoins = condition_coins.Length - 1;
        }
        int _index = indexConditionCoins;
        indexConditionCoins += 1;
        return _index;
    }
    public int ReturnIndexAddWin()
    {
        if (indexAddWinCoins >= AddWin_Coins.Length)
        {
            indexAddWinCoins = AddWin_Coins.Length - 1;
        }
        int _index = indexAddWinCoins;
        indexAddWinCoins += 1;
        return _index;
    }

    /// <summary>
    /// Each call uses up a step, so asking for a price also raises the next one.
    /// </summary>
    public int ReturnConditionCoins()
    {
        return condition_coins[ReturnIndexConditionCoin()];
    }
    public int ReturnAddWinCoins()
    {
        return AddWin_Coins[ReturnIndexAddWin()];
    }

}
