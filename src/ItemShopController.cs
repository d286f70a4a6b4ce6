/*
 * Shows one purchasable shop item and starts its purchase. Shop calls Init with the item data,
 * which fills in the icon, reward counts and sprites, price and bestselling badge, and binds the
 * button to Buy. Buy hands the item to Shop.Purchuse with SuccessFulBuy as the callback.
 * SuccessFulBuy raises the persisted purchase count and, for one-time items, shows objBought.
 */
using static LantaLin.SpecialData.Sound;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ItemShopController : MonoBehaviour
{
    public string name;
    public Button buyBtn;
    public Text priceTxt;
    public Text[] countRewardTxt;
    public Reward[] rewards;
    public Image icon;
    public GameObject bestselling;
    public GameObject objBought;
    public Shop shop;
    public bool OneTimeBuy;

    public Transform trStartShowReward;
    public Transform trParent;

    /// <summary>
    /// Number of successful purchases, stored in PlayerPrefs under a key built from name, so items
    /// that share a name share the count.
    /// </summary>
    public int indexBuy
    {
        get
        {
            return PlayerPrefs.GetInt("IndexBuy" + name, 0);
        }
        set
        {
            PlayerPrefs.SetInt("IndexBuy" + name, value);
        }
    }

    public Sfx sfx;

    private Shop.Item item;

    [System.Serializable]
    public class Reward
    {
        public Image image;
        public Text text;
    }


    internal void Init(Shop.Item _item, Shop _shop)
    {
        this.shop = _shop;
        this.item = _item;
        if (_item.icon != null)
        {
            icon.sprite = _item.icon;
        }

        // Indexes _item.reward by position in rewards, so the item must have at least as many
        // rewards as this controller has slots.
        for (int i = 0; i < rewards.Length; i++)
        {
            if (rewards[i].text != null)
            {
                rewards[i].text.text = _item.reward[i].count.ToString();
            }

            if (CurrencyManager.Instance != null && rewards[i].image != null)
            {
                rewards[i].image.sprite = CurrencyManager.Instance.GetCurrency(_item.reward[i]).sprite;
            }

            CheckUnLimitEnergy(_item.reward[i], rewards[i].text);
        }

        priceTxt.text = "ﻥﺎﻣﻮﺗ " + _item.price;
        // Removing old listeners first keeps repeated Init calls from binding Buy more than once.
        buyBtn.onClick.RemoveAllListeners();
        print(buyBtn.name);

        buyBtn.onClick.AddListener(Buy);

        if (bestselling != null)
        {
            bestselling.SetActive(_item.Bestselling);
        }

        if (OneTimeBuy)
        {
            CheckOneTimeBuy();
        }
        else
        {
            SetActiveObjectBought(false);
        }
    }



    public void Buy()
    {
        print("Buy");
        // One-time items that were already bought stop here, with no analytics event, purchase or
        // sound.
        if (OneTimeBuy && indexBuy > 0)
        {
            return;
        }
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Shop:" + item.name + ":Click");
        shop.Purchuse(item,SuccessFulBuy,trStartShowReward,trParent);
        Dalsaza.Client.Sound.SoundController.Instance.Play((int)sfx);

    }


    public void CheckUnLimitEnergy(CurrencyManager.CurrencyNeeded _currencyNeed, Text _text)
    {
        if (_currencyNeed.type == LantaLin.SpecialData.NameCurrency.UnLimitedEnergy)
        {
            _text.text = ChangeTimeToString(_currencyNeed.count);
        }
    }

    /// <summary>
    /// Treats _count as seconds and drops leftover seconds: 5400 gives 1 hour and 30 minutes, "01 h
    /// 30 m"; 7200 gives "02 h"; 59 gives "00 m".
    /// </summary>
    public string ChangeTimeToString(int _count)
    {
        int hour = _count / 3600;
        int count_RemainMinut = (_count % 3600) / 60;

        string _txt = string.Empty;
        if (hour > 0)
        {
            if (count_RemainMinut <= 0)
            {
                _txt = string.Format("{0:00} h", hour);
            }
            else if (count_RemainMinut>0)
            {
                _txt = string.Format("{0:00} h {1:00} m", hour, count_RemainMinut);
            }
        }
        else if (hour<=0)
        {
            _txt = string.Format("{0:00} m", count_RemainMinut);
        }

        return _txt;
    }




    /// <summary>
    /// Runs only from Shop's success path, after which the bought marker is refreshed.
    /// </summary>
    public void SuccessFulBuy()
    {
        indexBuy++;
        CheckOneTimeBuy();
    }

    public void CheckOneTimeBuy()
    {
        if (OneTimeBuy)
        {
            if (indexBuy > 0)
            {
                SetActiveObjectBought(true);
            }
            else
            {
                SetActiveObjectBought(false);
            }
        }

    }

    public void SetActiveObjectBought(bool _bool)
    {
        if (objBought != null)
        {
            objBought.SetActive(_bool);
        }
    }
}
