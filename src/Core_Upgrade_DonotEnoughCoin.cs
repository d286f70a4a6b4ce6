/*
 * Shows an upgrade price in coins and gems and asks the player to confirm it. A caller first runs
 * SetInfo, which stores the prices and the purchase callback and sets the labels, the coin icon
 * and the description. A confirm click puts both prices into a shared two-slot array and checks
 * the balance through CurrencyManager. On success the popup hides, the callback runs and the
 * currencies are deducted; otherwise the a_canNotUpgradeItem event is raised.
 */
using UnityEngine;
using UnityEngine.UI;

public class Core_Upgrade_DonotEnoughCoin : MonoBehaviour
{
    [SerializeField] private Clickable_Ui clickable_Ui_Exit;
    [SerializeField] private Clickable_Ui clickable_Ui_ExitBack;


    /// <summary>
    /// Reused on every click: slot 0 holds the coin price and slot 1 the gem price.
    /// </summary>
    [SerializeField] private CurrencyManager.CurrencyNeeded[] currencyNeededs = new CurrencyManager.CurrencyNeeded[2];
    [Header("Info")]
    [SerializeField] private CurrencyManager.CurrencyNeeded currencyNeededs_coin;
    [SerializeField] private CurrencyManager.CurrencyNeeded currencyNeededs_gem;

    [SerializeField] private Text txt_ValueCoin;
    [SerializeField] private Text txt_ValueGem;
    [SerializeField] private Clickable_Ui b_Upgrade;


    [SerializeField] private GameObject objCoin;
    [SerializeField] private GameObject objPlus;

    [SerializeField] private Text txt_description;
    [SerializeField] private string s_WhenHaveCoin;
    [SerializeField] private string s_whenNotHaveCoin;
    public event System.Action a_canNotUpgradeItem;
    public event System.Action a_BuyItem;

    /// <summary>
    /// Handlers are attached only while the popup is active and removed in OnDisable, so they are
    /// not added twice when it is shown again.
    /// </summary>
    private void OnEnable()
    {
        clickable_Ui_Exit.a_onClick += OnClickExit;
        clickable_Ui_ExitBack.a_onClick += OnClickExit;
        b_Upgrade.a_onClick += OnClickButtonUpgrade;
    }
    private void OnDisable()
    {
        clickable_Ui_Exit.a_onClick -= OnClickExit;
        clickable_Ui_ExitBack.a_onClick -= OnClickExit;
        b_Upgrade.a_onClick -= OnClickButtonUpgrade;
    }


    public void LoadingBeforeStartGame()
    {
        SetActive(false);
    }
    public void LoadingBeforeEndGame()
    {
    }

    public void SetActive(bool _bool)
    {
        this.gameObject.SetActive(_bool);
    }
    public void SetInfo(int _coin, int _gem, System.Action _a_BuyItem)
    {
        // Plain assignment replaces any earlier callback, so only the latest purchase action runs.
        a_BuyItem = _a_BuyItem;
        currencyNeededs_coin.count = _coin;
        currencyNeededs_gem.count = _gem;
        SetText(currencyNeededs_coin.count, currencyNeededs_gem.count);
        // A zero coin price hides the coin icon and the plus sign and uses the other description
        // key. For example, SetInfo(0, 5, cb) shows "0" and "5" with the coin icon hidden.
        if (currencyNeededs_coin.count == 0)
        {
            SetActiveObjectCoin(false);
            SetDescription(s_whenNotHaveCoin);
        }
        else
        {
            SetActiveObjectCoin(true);
            SetDescription(s_WhenHaveCoin);
        }

    }
    public void SetText(int _valueCoin, int _valueGem)
    {
        txt_ValueCoin.text = _valueCoin.ToString();
        txt_ValueGem.text = _valueGem.ToString();
    }
    public void OnClickButtonUpgrade()
    {
        currencyNeededs[0] = currencyNeededs_coin;
        print(currencyNeededs[0].count);
        currencyNeededs[1] = currencyNeededs_gem;
        print(currencyNeededs[1].count);
        if (CurrencyManager.Instance.CheckCount(currencyNeededs))
        {
            // The popup hides and the callback runs before the currencies are deducted on the next
            // line.
            UpgradeItem();
            CurrencyManager.Instance.UseCurrency(currencyNeededs);
        }
        else
        {
            CanNotUpgradeItem();

        }
    }
    public void UpgradeItem()
    {
        // Deactivating the GameObject makes Unity call OnDisable, which removes the button
        // handlers.
        SetActive(false);
        if (a_BuyItem != null)
            a_BuyItem();
    }
    public void CanNotUpgradeItem()
    {
        if (a_canNotUpgradeItem != null)
            a_canNotUpgradeItem();
    }
    public void SetDescription(string _text)
    {
        // The key goes through GetText first, and its result is then passed to GetLines.
        txt_description.text = PersianLang.Instance.GetLines(PersianLang.Instance.GetText(_text));
    }
    public void SetActiveObjectCoin(bool _bool)
    {
        objCoin.SetActive(_bool);
        SetActiveObjPlus(_bool);
    }
    public void SetActiveObjPlus(bool _bool)
    {
        objPlus.SetActive(_bool);
    }

    public void OnClickExit()
    {
        SetActive(false);
    }
}
