/*
 * Keeps a saved count for each currency in PlayerPrefs and offers check, spend, add, set and query
 * calls. A currency can be found by name, by array index or by an enum value cast to an index.
 * Counts live in the Currency entries of a DataCurrency asset, and each change notifies the
 * entry's changeValueEvents listeners and then saves. The enum-based calls index Currencyies
 * directly, so the asset's array order must match the NameCurrency enum values. Some add and spend
 * overloads also report a GameAnalytics resource event. One add overload starts a flying-icon
 * animation through ShowerCurrenciesManager toward a registered on-screen target.
 */
using System;
using System.Collections.Generic;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.Events;

public class CurrencyManager : MonoBehaviour
{
    public ShowerCurrenciesManager showerCurrenciesManager;
    public BagManager bagManager;
    /// <summary>
    /// Set by Awake, so the most recently awakened manager becomes the shared instance.
    /// </summary>
    private static CurrencyManager instance;
    public DataCurrency data;
    /// <summary>
    /// Cached size of data.Currencyies, taken in Awake. The index checks below compare against it,
    /// and the name lookups loop up to it.
    /// </summary>
    private int length;
    /// <summary>
    /// EventWhenReciveTarget_ShowAddCurrency invokes this when a shower animation arrives.
    /// GetTrClosedCurrency adds a bag entry's EndMission to it on each call that picks a bag.
    /// </summary>
    public Action a_EventEndTarget;
    /// <summary>
    /// When no manager exists yet, builds one on a new GameObject kept across scene loads. It then
    /// loads the currency asset from Resources and runs Awake, so the counts are read from
    /// PlayerPrefs.
    /// </summary>
    public static CurrencyManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject();
                instance = go.AddComponent<CurrencyManager>();
                DontDestroyOnLoad(go);
                instance.data = Resources.Load<DataCurrency>("DataBases/Currency/DataCurrency");
                instance.Awake();
            }
            return instance;
        }
    }
    /// <summary>
    /// Registers this component as the instance and falls back to the Resources asset when no
    /// DataCurrency is assigned. It then caches the length and loads each entry's saved count.
    /// </summary>
    public void Awake()
    {
        instance = this;
        if (data == null)
        {
            data = Resources.Load<DataCurrency>("DataBases/Currency/DataCurrency");
        }
        length = data.Currencyies.Length;
        for (int i = 0; i < length; i++)
        {
            data.Currencyies[i].Init();
        }

    }

    private void OnApplicationPause(bool focus)
    {
    }

    /// <summary>
    /// One currency. Its name is the PlayerPrefs key suffix, firstCount is the start value when
    /// nothing is saved, and nowCount is the live count.
    /// </summary>
    [Serializable]
    public class Currency
    {
        public string name;
        public int firstCount;
        public int nowCount;

        public Sprite sprite;

        [SerializeField]
        private UnityEvent noCurrency;

        /// <summary>
        /// Receives the new count after every add, use or set. CurrencyShowerController subscribes
        /// here to refresh its text.
        /// </summary>
        public UnityAction<int> changeValueEvents;
        public string msg;

        /// <summary>
        /// track a current of shower of current curency
        /// </summary>
        public List<Transform> trShowers = new List<Transform>();
        /// <summary>
        /// Bag targets registered by CurrencyShowerController. GetTrClosedCurrency prefers these
        /// over trShowers when choosing where a flying icon lands.
        /// </summary>
        public List<CurrencyShowerController.DataTr> dataTrCurrencies = new List<CurrencyShowerController.DataTr>();
        public void ShowBuy()
        {
        }
        /// <summary>
        /// Returns whether nowCount covers _count and calls ShowBuy when it does not. For example,
        /// nowCount 50 with _count 50 gives true, and with _count 51 gives false.
        /// </summary>
        public bool CheckCount(int _count, bool _callNoCurrency = true)
        {
            if (nowCount >= _count)
            {
                return true;
            }
            else
            {
                ShowBuy();
                return false;
            }
        }
        /// <summary>
        /// Reads the count saved under "currencyCount_" plus the name, defaulting to firstCount.
        /// Two entries with the same name share one saved value.
        /// </summary>
        public void Init()
        {
            nowCount = PlayerPrefs.GetInt("currencyCount_" + name, firstCount);
        }
        public void Save()
        {
            PlayerPrefs.SetInt("currencyCount_" + name, nowCount);
        }
        /// <summary>
        /// Subtracts with no balance check, so callers check first with CheckCount or
        /// CurrencyNeeded.Use.
        /// </summary>
        public void UseCurrency(int _count, LantaLin.SpecialData.Reason _reason)
        {
            nowCount -= _count;
            SetAllCount();
        }

        public void UseCurrency(int _count)
        {
            nowCount -= _count;
            SetAllCount();
        }
        public void UseCurrency(int _count, string _reason)
        {
            nowCount -= _count;
            SetAllCount();
        }
        public void AddCurrency(int _count, LantaLin.SpecialData.Reason _reason)
        {
            nowCount += _count;


            SetAllCount();
        }
        public void AddCurrency(int _count)
        {
            nowCount += _count;


            SetAllCount();
        }
        public void AddCurrency(int _count, string _reason)
        {
            nowCount += _count;
            SetAllCount();
        }
        public void SetCurrency(int _count)
        {
            nowCount = _count;

            SetAllCount();
        }
        public int CountCurrency()
        {
            return nowCount;
        }
        /// <summary>
        /// Notifies listeners before saving, so every change is written to PlayerPrefs at once.
        /// </summary>
        void SetAllCount()
        {
            if (changeValueEvents != null)
            {
                changeValueEvents(nowCount);
            }
            Save();
        }
    }
    [Serializable]
    public class Data
    {
        public Currency[] Currencyies;
    }
    /// <summary>
    /// A currency type paired with an amount. Its methods go through CurrencyManager.Instance and
    /// index Currencyies by the enum value without comparing it to length.
    /// </summary>
    [Serializable]
    public class CurrencyNeeded
    {
        public LantaLin.SpecialData.NameCurrency type;
        public int count;
        public bool Check(bool _callNoEvent = true)
        {
            return CurrencyManager.Instance.data.Currencyies[(int)type].CheckCount(count, _callNoEvent);
        }
        /// <summary>
        /// Deducts count only when Check passes and returns whether it did, so a failed purchase
        /// leaves the balance unchanged.
        /// </summary>
        public bool Use(LantaLin.SpecialData.Reason _reason)
        {
            if (Check())
            {
                CurrencyManager.Instance.data.Currencyies[(int)type].UseCurrency(count, _reason);
                return true;
            }
            return false;
        }

        public void Add(LantaLin.SpecialData.Reason _reason)
        {
            CurrencyManager.Instance.data.Currencyies[(int)type].AddCurrency(count, _reason);
        }
    }

    [Serializable]
    public class CurrencyName
    {
        public LantaLin.SpecialData.NameCurrency type;
    }



    /// <summary>
    /// Linear search by name in which the first match decides. An unknown name yields false.
    /// </summary>
    public bool CheckCount(string _name, int _count)
    {
        for (int i = 0; i < length; i++)
        {
            if (data.Currencyies[i].name == _name)
            {
                return data.Currencyies[i].CheckCount(_count);
            }
        }
        return false;
    }

    /// <summary>
    /// Indexes at or past length return false instead of throwing.
    /// </summary>
    public bool CheckCount(int _index, int _count)
    {
        if (_index < length)
        {
            return data.Currencyies[_index].CheckCount(_count);
        }
        else
        {
            return false;
        }
    }



    public bool CheckCount(CurrencyName _index, int _count)
    {
        if ((int)_index.type < length)
        {
            return data.Currencyies[(int)_index.type].CheckCount(_count);
        }
        else
        {
            return false;
        }
    }


    public bool CheckCount(int _index, int _count, bool _showNoCurrency)
    {
        if (_index < length)
        {
            return data.Currencyies[_index].CheckCount(_count, _showNoCurrency);
        }
        else
        {
            return false;
        }
    }
    public bool CheckCount(CurrencyNeeded _needed, bool _callNoCurrency = true)
    {
        if ((int)_needed.type < length)
        {
            return data.Currencyies[(int)_needed.type].CheckCount(_needed.count, _callNoCurrency);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Checks from the last element to the first and stops at the first shortfall, passing false
    /// for _callNoCurrency. An empty array returns true.
    /// </summary>
    public bool CheckCount(CurrencyNeeded[] _needed)
    {
        for (int i = _needed.Length - 1; i >= 0; i--)
        {
            if (!CheckCount(_needed[i], false))
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Unknown names are ignored silently here, while the AddCurrency and SetCurrency name lookups
    /// log "not Found".
    /// </summary>
    public void UseCurrency(string _name, int _count, LantaLin.SpecialData.Reason _reason)
    {
        for (int i = 0; i < length; i++)
        {
            if (data.Currencyies[i].name == _name)
            {
                data.Currencyies[i].UseCurrency(_count, _reason);
                return;
            }
        }
    }

    public void UseCurrency(string _name, int _count)
    {
        for (int i = 0; i < length; i++)
        {
            if (data.Currencyies[i].name == _name)
            {
                data.Currencyies[i].UseCurrency(_count);
                return;
            }
        }
    }
    public void UseCurrency(CurrencyNeeded _needed, LantaLin.SpecialData.Reason _reason)
    {
        if ((int)_needed.type < length)
        {
            data.Currencyies[(int)_needed.type].UseCurrency(_needed.count, _reason);
        }
    }

    public void UseCurrency(CurrencyNeeded _needed)
    {
        if ((int)_needed.type < length)
        {
            data.Currencyies[(int)_needed.type].UseCurrency(_needed.count);
        }
    }
    /// <summary>
    /// Deducts every entry whose type is below length, with no balance check. Call CheckCount on
    /// the same array first when the whole set must be affordable.
    /// </summary>
    public void UseCurrency(CurrencyNeeded[] _needed)
    {
        for (int i = _needed.Length - 1; i >= 0; i--)
        {
            if ((int)_needed[i].type < length)
            {
                data.Currencyies[(int)_needed[i].type].UseCurrency(_needed[i].count);
            }
        }
    }
    /// <summary>
    /// Takes only the type from _needed and deducts _value instead of _needed.count.
    /// </summary>
    public void UseCurrency(CurrencyNeeded _needed, int _value)
    {
        if ((int)_needed.type < length)
        {
            data.Currencyies[(int)_needed.type].UseCurrency(_value);
        }
    }

    public void UseCurrency(CurrencyNeeded _needed, string _reason)
    {
        if ((int)_needed.type < length)
        {
            data.Currencyies[(int)_needed.type].UseCurrency(_needed.count, _reason);

        }
    }



    /// <summary>
    /// Indexes Currencyies directly without comparing _index to length.
    /// </summary>
    public void UseCurrency(int _index, int _count)
    {
        data.Currencyies[_index].UseCurrency(_count);
    }
    /// <summary>
    /// Reports a GameAnalytics Sink event before deducting. It uses the enum name as the currency
    /// and ReturnItemId as the item id.
    /// </summary>
    public void UseCurrency(CurrencyName _index, int _count)
    {
        GameAnalytics.NewResourceEvent(GAResourceFlowType.Sink, _index.type.ToString(), _count, "Currency", this.ReturnItemId(_index.type));
        data.Currencyies[(int)_index.type].UseCurrency(_count);
    }

    public void UseCurrency(int _index, int _count, string _reason)
    {
        data.Currencyies[_index].UseCurrency(_count, _reason);
    }


    public void AddCurrency(string _name, int _count, LantaLin.SpecialData.Reason _reason)
    {
        for (int i = 0; i < length; i++)
        {
            if (data.Currencyies[i].name == _name)
            {
                data.Currencyies[i].AddCurrency(_count, _reason);
                return;
            }
        }
        Debug.LogError("not Found");
    }

    public void AddCurrency(string _name, int _count)
    {
        for (int i = 0; i < length; i++)
        {
            if (data.Currencyies[i].name == _name)
            {
                data.Currencyies[i].AddCurrency(_count);
                return;
            }
        }
        Debug.LogError("not Found");
    }

    public void AddCurrency(int _index, int _count)
    {
        data.Currencyies[_index].AddCurrency(_count);
    }

    /// <summary>
    /// Raised after the count changes, but only by the AddCurrency overloads taking CurrencyName
    /// with an int, CurrencyNeeded with display options, or NameCurrency.
    /// </summary>
    public event Action<LantaLin.SpecialData.NameCurrency, int> a_AddCurrency;
    public void AddCurrency(CurrencyName _name, int _value)
    {
        GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, _name.type.ToString(), _value, "Currency", this.ReturnItemId(_name.type));
        data.Currencyies[(int)_name.type].AddCurrency(_value);
        if (a_AddCurrency != null)
        {
            a_AddCurrency(_name.type, _value);
        }
    }

    public event Action<CurrencyNeeded, int, Vector3, Vector3, bool, bool> a_ShowCurrency;

    /// <summary>
    /// Adds count, reports a Source event and raises a_AddCurrency. When _trPosActive is given, it
    /// then picks a target and animates the currency sprite from _trPosActive to it, treating the
    /// target as a UI position. The count changes before the animation starts, and a_EventEndTarget
    /// fires on arrival. With no registered target, nothing animates.
    /// </summary>
    public void AddCurrency(CurrencyNeeded _name, bool _activeShowCoin = false, bool _activeShowerGem = false, Transform _trPosActive = null, Transform _trParent = null, bool _isUiPosStart = false)
    {

        GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, _name.type.ToString(), _name.count, "Currency", this.ReturnItemId(_name.type));
        data.Currencyies[(int)_name.type].AddCurrency(_name.count);
        if (a_AddCurrency != null)
        {
            a_AddCurrency(_name.type, _name.count);
        }
        if (_trPosActive != null)
        {
            Transform trTarget = GetTrClosedCurrency(_name, GetCurrency(_name), _activeShowCoin, _activeShowerGem);
            if (trTarget != null)
            {
                showerCurrenciesManager.Show(_name, _trPosActive.position, trTarget.position, _isUiPosStart, true, EventWhenReciveTarget_ShowAddCurrency, _trParent);
            }
        }
    }

    public void AddCurrency(LantaLin.SpecialData.NameCurrency _type, int _count)
    {
        GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, _type.ToString(), _count, "Currency", this.ReturnItemId(_type));
        data.Currencyies[(int)_type].AddCurrency(_count);
        if (a_AddCurrency != null)
        {
            a_AddCurrency(_type, _count);
        }
    }
    /// <summary>
    /// The reason overloads below skip both the analytics event and a_AddCurrency.
    /// </summary>
    public void AddCurrency(CurrencyName _name, int _count, LantaLin.SpecialData.Reason _reason)
    {
        data.Currencyies[(int)_name.type].AddCurrency(_count, _reason);
    }
    public void AddCurrency(int _index, int _count, LantaLin.SpecialData.Reason _reason)
    {
        data.Currencyies[_index].AddCurrency(_count, _reason);
    }
    public void AddCurrency(int _index, int _count, string _reason)
    {
        data.Currencyies[_index].AddCurrency(_count, _reason);
    }

    public void AddCurrency(CurrencyNeeded _item, LantaLin.SpecialData.Reason _reason)
    {
        data.Currencyies[(int)_item.type].AddCurrency(_item.count, _reason);
    }

    /// <summary>
    /// Replaces the count outright, which still notifies listeners and saves. Logs "not Found" for
    /// an unknown name.
    /// </summary>
    public void SetCurrency(string _name, int _count)
    {
        for (int i = 0; i < length; i++)
        {
            if (data.Currencyies[i].name == _name)
            {
                data.Currencyies[i].SetCurrency(_count);
                return;
            }
        }
        Debug.LogError("not Found");
    }

    public void SetCurrency(int _index, int _count)
    {
        data.Currencyies[_index].SetCurrency(_count);
    }
    public void SetCurrency(CurrencyNeeded _item)
    {
        data.Currencyies[(int)_item.type].SetCurrency(_item.count);
    }
    public void SetCurrency(CurrencyName _item, int _count)
    {
        data.Currencyies[(int)_item.type].SetCurrency(_count);
    }
    /// <summary>
    /// Returns 0 for an unknown name, the same value as a real empty balance.
    /// </summary>
    public int CountCurrency(string _name)
    {
        for (int i = 0; i < length; i++)
        {
            if (data.Currencyies[i].name == _name)
            {
                return data.Currencyies[i].CountCurrency();
            }
        }
        return 0;
    }

    public int CountCurrency(CurrencyNeeded _needed)
    {
        if ((int)_needed.type < length)
        {
            return data.Currencyies[(int)_needed.type].CountCurrency();
        }
        else
        {
            return 0;
        }
    }
    public int CountCurrency(CurrencyName _needed)
    {
        if ((int)_needed.type < length)
        {
            return data.Currencyies[(int)_needed.type].CountCurrency();
        }
        else
        {
            return 0;
        }
    }

    public int CountCurrency(LantaLin.SpecialData.NameCurrency _type)
    {
        if ((int)_type < length)
        {
            return data.Currencyies[(int)_type].CountCurrency();
        }
        else
        {
            return 0;
        }
    }

    public int CountCurrency(int _index)
    {
        return data.Currencyies[_index].CountCurrency();
    }
    /// <summary>
    /// Returns null when no entry has the name.
    /// </summary>
    public Currency GetCurrency(string _name)
    {
        for (int i = 0; i < length; i++)
        {
            if (data.Currencyies[i].name == _name)
            {
                return data.Currencyies[i];
            }
        }
        return null;
    }


    /// <summary>
    /// Returns null when the type index is at or past length.
    /// </summary>
    public Currency GetCurrency(CurrencyNeeded _needed, bool _activeShowCoin = false, bool _activeShowerGem = false)
    {
        if ((int)_needed.type < length)
        {
            return data.Currencyies[(int)_needed.type];
        }
        else
        {
            return null;
        }
    }


    public Currency GetCurrency(CurrencyName _needed)
    {
        if ((int)_needed.type < length)
        {
            return data.Currencyies[(int)_needed.type];
        }
        else
        {
            return null;
        }
    }

    public void ShowNoCurrencyEvent(LantaLin.SpecialData.NameCurrency _needed)
    {
        if ((int)_needed < length)
        {
            data.Currencyies[(int)_needed].ShowBuy();
        }
    }
    public Currency GetCurrency(int _index)
    {
        return data.Currencyies[_index];
    }
    /// <summary>
    /// Subscribes _event to the currency's changeValueEvents, so it then receives each new count.
    /// </summary>
    public void SetEvent(CurrencyNeeded _index, UnityAction<int> _event)
    {
        data.Currencyies[(int)_index.type].changeValueEvents += _event;
    }



    public void EventWhenReciveTarget_ShowAddCurrency()
    {
        if (a_EventEndTarget != null)
        {
            a_EventEndTarget();
        }
    }


    /// <summary>
    /// Optionally shows the coin or gem icon, then chooses a landing transform. It prefers the most
    /// recently registered bag entry, adding its EndMission to a_EventEndTarget and returning its
    /// Call result. Failing that, it returns the most recently registered shower transform, or else
    /// null. Each loop returns on its first pass, so only the last element of each list is used.
    /// </summary>
    public Transform GetTrClosedCurrency(CurrencyNeeded _name, Currency _currency, bool _activeShowCoin = false, bool _activeShowerGem = false)
    {
        if (_activeShowCoin && _name.type == LantaLin.SpecialData.NameCurrency.Coin)
        {
            this.showerCurrenciesManager.ShowIconCoin();
        }
        if (_activeShowerGem && _name.type == LantaLin.SpecialData.NameCurrency.Gem)
        {
            this.showerCurrenciesManager.ShowIconGem();
        }
        //find track
        for (int i = _currency.dataTrCurrencies.Count - 1; i >= 0; i--)
        {
            a_EventEndTarget += _currency.dataTrCurrencies[i].EndMission;
            return _currency.dataTrCurrencies[i].Call();
        }
        for (int i = _currency.trShowers.Count - 1; i >= 0; i--)
        {
            return _currency.trShowers[i];
        }
        return null;
    }

    /// <summary>
    /// Maps a currency type to an analytics item id. The four booster types give "Booster" and the
    /// eight power-up types give "PowerUp". Coin, Eskenas, Gem and Key give their own names,
    /// UnLimitedEnergy gives "UnlimitEnergy", and any other type gives its enum name.
    /// </summary>
    public string ReturnItemId(LantaLin.SpecialData.NameCurrency _typeCurrency)
    {
        string currency = string.Empty;
        if (_typeCurrency == LantaLin.SpecialData.NameCurrency.BoosterClosedRoad || _typeCurrency == LantaLin.SpecialData.NameCurrency.BoosterGiveMoreCoin ||
                                                _typeCurrency == LantaLin.SpecialData.NameCurrency.BoosterKeepingGateSoldierAwake || _typeCurrency == LantaLin.SpecialData.NameCurrency.BoosterSpecialInspection)
        {
            currency = "Booster";
        }
        else if (_typeCurrency == LantaLin.SpecialData.NameCurrency.PowerUpAgain || _typeCurrency == LantaLin.SpecialData.NameCurrency.PowerUpCarCardMatching ||
                _typeCurrency == LantaLin.SpecialData.NameCurrency.PowerUpObvirexRobot || _typeCurrency == LantaLin.SpecialData.NameCurrency.PowerUpExtraTime ||
                _typeCurrency == LantaLin.SpecialData.NameCurrency.PowerUpExtraUnit || _typeCurrency == LantaLin.SpecialData.NameCurrency.PowerUpIdentityCardMaching ||
                _typeCurrency == LantaLin.SpecialData.NameCurrency.PowerUpMusician || _typeCurrency == LantaLin.SpecialData.NameCurrency.PowerUpSeller)
        {
            currency = "PowerUp";
        }
        else if (_typeCurrency == LantaLin.SpecialData.NameCurrency.Coin)
        {
            currency = "Coin";
        }
        else if (_typeCurrency == LantaLin.SpecialData.NameCurrency.Eskenas)
        {
            currency = "Eskenas";
        }
        else if (_typeCurrency == LantaLin.SpecialData.NameCurrency.Gem)
        {
            currency = "Gem";
        }
        else if (_typeCurrency == LantaLin.SpecialData.NameCurrency.Key)
        {
            currency = "Key";
        }
        else if (_typeCurrency == LantaLin.SpecialData.NameCurrency.UnLimitedEnergy)
        {
            currency = "UnlimitEnergy";
        }
        else
        {
            currency = _typeCurrency.ToString();
        }
        return currency;
    }
}
