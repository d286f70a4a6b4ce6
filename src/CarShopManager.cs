/*
 * Holds the premium vehicle list and carries out purchases. A purchase asks CurrencyManager
 * whether the vehicle's currencyNeed is covered; if so, it deducts the price, sets isBuy and
 * reports true, otherwise it reports false and changes nothing. listVipVehicle stays empty until
 * LoadingBeforeStartGame runs, and LoadingBeforeEndGame empties it again.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarShopManager : MonoBehaviour
{

    static CarShopManager _refrence;
    [SerializeField] DataTypeVehicle dataTypeVehicle;
    public List<DataTypeVehicle.VipVehicle> listVipVehicle;

    public static CarShopManager Instance
    {
        get
        {

            if (_refrence == null)
            {
                // Searches the scene when Instance is read before Awake has assigned it; stays
                // null if no CarShopManager exists.
                _refrence = FindObjectOfType<CarShopManager>();
            }

            return _refrence;

        }
    }

    private void Awake()
    {
        _refrence = this;
    }

    public void LoadingBeforeStartGame()
    {

        // Appends to what the list holds; LoadingBeforeEndGame empties it, so each game start holds the vipCars once.
        listVipVehicle.AddRange(dataTypeVehicle.vipCars);

    }

    public void LoadingBeforeEndGame() 
    {

        listVipVehicle.Clear();

    }


    public event System.Action<bool> a_Buy;

    public void Buy(System.Action<bool> _a_buy, DataTypeVehicle.VipVehicle _dataVehicle) 
    {
        // Replaces any earlier callback, so only the latest Buy caller is notified, including by
        // later direct CanBuy calls.
        a_Buy = _a_buy;

        if (CurrencyManager.Instance.CheckCount(_dataVehicle.currencyNeed, true))
        {
            _dataVehicle.isBuy = true;
            CurrencyManager.Instance.UseCurrency(_dataVehicle.currencyNeed);

            CanBuy(true);
            return;
        }


        CanBuy(false);

    }

    public void CanBuy(bool _can)
    {

        if (a_Buy != null )
        {
            a_Buy(_can);
        }

    }

    public DataTypeVehicle ReturnDataTypeVehicle() 
    {
        return dataTypeVehicle;
    }


    /// <summary>
    /// Same check and deduction as Buy, but hands the vehicle and the result straight to the given
    /// callback instead of going through a_Buy.
    /// </summary>
    public void OnClickPriceInShower(System.Action<DataTypeVehicle.VipVehicle, bool> _a_canBuy ,DataTypeVehicle.VipVehicle _dataCar) 
    {
        if (CurrencyManager.Instance.CheckCount(_dataCar.currencyNeed, true))
        {
            CurrencyManager.Instance.UseCurrency(_dataCar.currencyNeed);
            _dataCar.isBuy = true;

            _a_canBuy(_dataCar,true);
            return;
        }

        _a_canBuy(_dataCar, false);

    }
}
