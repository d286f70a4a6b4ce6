/*
 * Asset holding the settings of the four boosters, loaded lazily from Resources and cached in a
 * static field.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "DataBase/DataBoosters")]
public class DataBoosters : ScriptableObject
{
    static DataBoosters _refrence;
    public static DataBoosters Instance
    {
        get
        {
            // Resources.Load returns null when no asset is at the path, so a missing asset is
            // looked up again on every access.
            if (_refrence == null)
                _refrence = Resources.Load<DataBoosters>("DataBases/Boosters/DataBoosters");
            return _refrence;
        }
    }


    public DataBooster KeepingGateSoldierAwake;
    public DataBooster MoreCoin;
    public DataBooster ClosedRoad;
    public DataBooster SpecialInspection;


    [System.Serializable]
    public class DataBooster
    {
        [Header("*Name Booster*")]
        public string name;

        /// <summary>
        /// This currency is checked, and one unit of it spent, each time the booster is clicked in
        /// a level.
        /// </summary>
        public CurrencyManager.CurrencyName currencyName;

        [Header("*Type Booster*")]
        public TypeBooster typeBooster;
        public bool IsExistValue;
        public float value;


        [Header("*Buying In Shop*")]
        public int NumberAfterPurchaseInShop;
        public CurrencyManager.CurrencyNeeded pricesBuyInShop;

        [Header("*Buying In Level*")]
        public int NumberAfterPurchaseInLevel;
        public CurrencyManager.CurrencyNeeded pricesBuyInLevel;

        [Header("**Do NotTouch Mr Hollis**")]
        public Sprite image;
    }
}
