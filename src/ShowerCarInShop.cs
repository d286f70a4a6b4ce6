/*
 * One car tile in the car shop carousel. SetInfo receives a vehicle record and a price-click
 * callback. It shows either the bought marker or the price with its currency sprite, then reveals
 * the tile, and a click on the price passes that record back. The tile's position relative to the
 * selected car drives an Animator through the Index parameter.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

public class ShowerCarInShop : MonoBehaviour
{
    /// <summary>
    /// Compared with each record's typeVipCar to decide which record this tile shows.
    /// </summary>
    [SerializeField] DataTypeVehicle.TypeVipCar typeVipVehicle;
    [SerializeField] GameObject obj;
    [SerializeField] GameObject objPrice;
    [SerializeField] GameObject objBought;
    [SerializeField] Text txt_Price;
    [SerializeField] Image image_CurrencyPrice;
    [SerializeField] Clickable_Ui clickable_Ui_price;

    [Header("Animation")]
    public Animator an;

    DataTypeVehicle.VipVehicle dataCar;
    public event System.Action<DataTypeVehicle.VipVehicle> a_OnClickPrice;
    private void OnEnable()
    {
        clickable_Ui_price.a_onClick += OnClickPrice;
    }
    private void OnDisable()
    {
        clickable_Ui_price.a_onClick -= OnClickPrice;

    }

    public void LoadingBeforeStartGame()
    {
        SetActiveObjBought(false);
        SetActiveObjPrice(false);
        SetActive(false);
    }

    public void LoadingBeforeEndGame()
    {

    }
    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);
    }

    public void SetInfo(DataTypeVehicle.VipVehicle _dataCar, System.Action<DataTypeVehicle.VipVehicle> _a_OnClickPrice)
    {
        // Assignment replaces any earlier handler instead of adding one; passing null leaves price
        // clicks with no effect.
        a_OnClickPrice = _a_OnClickPrice;

        dataCar = _dataCar;
        if(_dataCar.isBuy)
        {
            SetActiveObjBought(true);
            SetActiveObjPrice(false);
        }
        else
        {
            SetActiveObjBought(false);
            SetActiveObjPrice(true);
            SetTextPrice(_dataCar.currencyNeed.count);
            SetImageCurrencyPrice(CurrencyManager.Instance.GetCurrency(_dataCar.currencyNeed).sprite);
        }
        SetActive(true);
    }

    public void SetActiveObjBought(bool _bool)
    {
        objBought.SetActive(_bool);
    }
    public void SetActiveObjPrice(bool _bool)
    {
        objPrice.SetActive(_bool);
    }
    public void SetTextPrice(int _count)
    {
        txt_Price.text = _count.ToString();
    }
    public void SetImageCurrencyPrice(Sprite _sprite)
    {
        image_CurrencyPrice.sprite = _sprite;
    }

    public void OnClickPrice()
    {
        //buy car
        if (a_OnClickPrice != null)
        {
            a_OnClickPrice(dataCar);
        }


    }
    public DataTypeVehicle.TypeVipCar ReturnTypeVehicle()
    {
        return typeVipVehicle;
    }

    #region Animation

    /// <summary>
    /// Plays a state directly from the sign of _index (negative Left, positive Right, zero Middle)
    /// so the tile snaps into place, then sets Index for later transitions.
    /// </summary>
    public void DefultAnimation_startGame(int _index)
    {
        if (_index < 0)
        {
            an.Play("Left");
        }
        else if (_index > 0)
        {
            an.Play("Right");
        }
        else
        {
            an.Play("Middle");
        }
        UpDateState(_index);
    }
  
    public void UpDateState(int _index)
    {
        // Only sets the parameter, leaving the Animator's own transitions to move the tile.
        an.SetInteger("Index", _index);
    }
    #endregion Animation
}
