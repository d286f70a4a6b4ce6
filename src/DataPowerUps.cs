/*
 * ScriptableObject that holds the settings of every power-up and is reached through the lazily
 * loaded Instance. Each DataPowerUp pairs its shop and in-level prices with display data and can
 * spend its own shop price.
 */
using UnityEngine;

[CreateAssetMenu(menuName = ("DataBase/DataPowerUps"))]
public class DataPowerUps : ScriptableObject {
    [System.Serializable]
    public class DataPowerUp {
        [Header("*->Value*")]
        public bool IsExistValue;
        public float value;

        [Header("*->Buying In Shop*")]
        public int NumberPurchaseInShop;
        public CurrencyManager.CurrencyNeeded[] pricesBuyInShop;

        [Header("*->Buying In Level*")]
        public string  description;
        public int NumberPurchaseInLevel;
        public CurrencyManager.CurrencyNeeded pricesBuyInLevel;
        [Header("**Do Not Touch Mr Keller**")]
        public CurrencyManager.CurrencyName currencyName;

        [Header("*Type PowerUp*")]
        public TypePowerUp typePowerUp;
        public Sprite image;

        #region Core
        /// <summary>
        /// Spends nothing unless CheckCount accepts the whole price list. When it does, every entry
        /// is spent, walking the array from its last element to its first.
        /// </summary>
        public void BuyInShop() {
            if(CurrencyManager.Instance.CheckCount(pricesBuyInShop)) {

                for(int i = pricesBuyInShop.Length - 1; i >= 0; i--) {
                    CurrencyManager.Instance.UseCurrency(pricesBuyInShop[i]);
                }
            }
        }
        #endregion
    }

    #region Variable
    private static DataPowerUps _refrence;
    public static DataPowerUps Instance {
        get {
            // Loads the asset on first use and caches it. If loading yields null, the next access
            // tries again.
            if (_refrence == null)
                _refrence = Resources.Load<DataPowerUps>("DataBases/PowerUps/DataPowerUps");

            return _refrence;
        }
    }

    /// <summary>
    /// One entry per power-up; callers choose an entry by field rather than by lookup.
    /// </summary>
    public DataPowerUp Seller;
    public DataPowerUp Musician;
    public DataPowerUp ObvirexRobot;
    public DataPowerUp IdentityCardMatching;
    public DataPowerUp CarCardMatching;
    public DataPowerUp ExtraTime;
    public DataPowerUp ExtraUnit;
    public DataPowerUp again;


    #endregion Variable
}
