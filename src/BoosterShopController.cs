/*
 * Drives one booster or power-up offer: LoadingBeforeStartGame stores the offer data, then fills
 * in the reward and price icons and counts, the title, and the info popup type for the reward. A
 * click on the buy control checks the price with CurrencyManager. If the check passes, it plays
 * the buy sound, takes the price, grants the reward with its display from trStartReward under
 * trParentShowReward, and raises a_CanBuy. Otherwise it plays the click sound and raises
 * a_CanNotBuy. The click handler is attached only while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoosterShopController : MonoBehaviour
{
    #region "Param and ref"

    #region "Serialize Variable"

    [SerializeField]
    Clickable_Ui clickable_Ui_Buy;
    [SerializeField]
    Transform trStartReward;
    [SerializeField]
    Transform trParentShowReward;
    [SerializeField]
    Image icon_Reward;
    [SerializeField]
    Image icon_pay;

    [SerializeField]
    Text title;
    [SerializeField]
    Text text_Reward;
    [SerializeField]
    Text text_Pay;

    /// <summary>
    /// Offer currently shown; SetInfoReward, SetInfoPay and OnClickBuy read this field rather than
    /// their argument.
    /// </summary>
    [SerializeField]
    DataBoosterShopAndPowerUpShop.Info info;

    [Header("ShowInfo")]
    public ShowerInfoByClick showerInfo;
    public LantaLin.SpecialData.Sound.Sfx sfxBuy;
    public LantaLin.SpecialData.Sound.Sfx sfxClick;
    #endregion

    /// <summary>
    /// Let other panels react to the outcome of a buy click; either may have no listeners, so both
    /// are null-checked before use.
    /// </summary>
    public event System.Action a_CanBuy;
    public event System.Action a_CanNotBuy;
    #endregion

    #region "Unity Function"



    private void OnEnable()
    {
        clickable_Ui_Buy.a_onClick += OnClickBuy;


    }

    private void OnDisable()
    {
        clickable_Ui_Buy.a_onClick -= OnClickBuy;
    }
    #endregion

    #region "My Function"

    /// <summary>
    /// The field must be assigned before the SetInfo calls, because the reward and pay setters read
    /// it.
    /// </summary>
    public void LoadingBeforeStartGame(DataBoosterShopAndPowerUpShop.Info _info)
    {
        info = _info;

        SetInfoReward(info);
        SetInfoPay(info);
        SetInfoTitle(info);

        showerInfo.LoadingBeforeStartGame();
    }

    /// <summary>
    /// Only forwards the end-of-game call to the info popup.
    /// </summary>
    public void LoadingBeforeEndGame()
    {
        showerInfo.LoadingBeforeEndGame();
    }


    public void OnClickBuy()
    {

        if (CurrencyManager.Instance.CheckCount(info.pay, true))
        {
            Dalsaza.Client.Sound.SoundController.Instance.Play((int)sfxBuy);
            // The price is taken before the reward is granted, and only after the balance check
            // has passed.
            CurrencyManager.Instance.UseCurrency(info.pay);
            // The reward display starts at trStartReward and is parented under trParentShowReward.
            CurrencyManager.Instance.AddCurrency(info.reward, false, false, trStartReward, trParentShowReward, true);
            if (a_CanBuy != null)
            {
                a_CanBuy.Invoke();
            }
        }
        else
        {
            // A failed check still gives audible feedback, using the click sound instead of the
            // buy sound.
            Dalsaza.Client.Sound.SoundController.Instance.Play((int)sfxClick);
            if (a_CanNotBuy!=null)
            {
                a_CanNotBuy.Invoke();
            }
        }
    }

    public void SetInfoTitle(DataBoosterShopAndPowerUpShop.Info _info)
    {
        title.text = _info.description;
    }

    public void SetInfoReward(DataBoosterShopAndPowerUpShop.Info _info)
    {
        icon_Reward.sprite = CurrencyManager.Instance.GetCurrency(info.reward).sprite;
        text_Reward.text = info.reward.count.ToString();

        SetInfo_ShowerInfo(info.reward);
    }

    public void SetInfoPay(DataBoosterShopAndPowerUpShop.Info _info)
    {
        icon_pay.sprite = CurrencyManager.Instance.GetCurrency(info.pay).sprite;
        text_Pay.text = info.pay.count.ToString();
    }

    /// <summary>
    /// Picks the info popup entry that matches the reward currency; for currencies not listed here
    /// SetInfo is not called, so the popup keeps its current entry.
    /// </summary>
    public void SetInfo_ShowerInfo(CurrencyManager.CurrencyNeeded _currency)
    {
        switch (_currency.type)
        {
            //------------->BOOSTER
            case LantaLin.SpecialData.NameCurrency.BoosterClosedRoad:

                showerInfo.SetInfo(DataShowerInfoByClick.Type.Booster_ClosedRoad);

                break;

            case LantaLin.SpecialData.NameCurrency.BoosterGiveMoreCoin:

                showerInfo.SetInfo(DataShowerInfoByClick.Type.Booster_GiveMoreCoin);

                break;

            case LantaLin.SpecialData.NameCurrency.BoosterKeepingGateSoldierAwake:

                showerInfo.SetInfo(DataShowerInfoByClick.Type.Booster_KeepingGateSoldierAwake);

                break;

            case LantaLin.SpecialData.NameCurrency.BoosterSpecialInspection:

                showerInfo.SetInfo(DataShowerInfoByClick.Type.Booster_SpecialInspection);

                break;

            //-----------------> Power Up
            case LantaLin.SpecialData.NameCurrency.PowerUpAgain:

                showerInfo.SetInfo(DataShowerInfoByClick.Type.PowerUp_Again);

                break;

            case LantaLin.SpecialData.NameCurrency.PowerUpCarCardMatching:

                showerInfo.SetInfo(DataShowerInfoByClick.Type.PowerUp_CarCardMachine);

                break;

            case LantaLin.SpecialData.NameCurrency.PowerUpObvirexRobot:

                showerInfo.SetInfo(DataShowerInfoByClick.Type.PowerUp_DroneRobot);

                break;

            case LantaLin.SpecialData.NameCurrency.PowerUpExtraTime:

                showerInfo.SetInfo(DataShowerInfoByClick.Type.PowerUp_ExtraTime);

                break;

            case LantaLin.SpecialData.NameCurrency.PowerUpExtraUnit:

                showerInfo.SetInfo(DataShowerInfoByClick.Type.PowerUp_ExtraUnit);

                break;

            case LantaLin.SpecialData.NameCurrency.PowerUpIdentityCardMaching:

                showerInfo.SetInfo(DataShowerInfoByClick.Type.PowerUp_IdentityPerson);

                break;

            case LantaLin.SpecialData.NameCurrency.PowerUpMusician:

                showerInfo.SetInfo(DataShowerInfoByClick.Type.PowerUp_Musician);

                break;

            case LantaLin.SpecialData.NameCurrency.PowerUpSeller:

                showerInfo.SetInfo(DataShowerInfoByClick.Type.PowerUp_Seller);

                break;
        }
    }
    #endregion
}
