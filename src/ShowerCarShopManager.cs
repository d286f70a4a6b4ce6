/*
 * Connects the car shop icon to its info panel. A click on the icon fills the panel from
 * CarShopManager's vehicle data and shows it. A price click goes to CarShopManager together with
 * CanBuy, whose bool either marks the car bought or opens the currency shop.
 */
using UnityEngine;

public class ShowerCarShopManager : MonoBehaviour
{

    [SerializeField] ShowerInfoCarShop info;
    [SerializeField] IconCarShop icon;

    CarShopManager carShopManager { get { return CarShopManager.Instance; } }

    public void LoadingBeforeStartGame()
    {
        icon.a_OnClick += OnClickIcon;
        info.LoadingBeforeStartGame();
        icon.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        icon.a_OnClick -= OnClickIcon;
        info.LoadingBeforeEndGame();
        icon.LoadingBeforeEndGame();
    }

    public void OnClickIcon()
    {
        info.SetInfo(carShopManager.ReturnDataTypeVehicle(), OnClickPriceInInfo);
        // Shown after SetInfo; showing resets the carousel to the first car.
        info.SetActive(true);
    }


    public void OnClickPriceInInfo(DataTypeVehicle.VipVehicle _dataCar)
    {
        carShopManager.OnClickPriceInShower(CanBuy, _dataCar);

    }

    public void CanBuy(DataTypeVehicle.VipVehicle _data, bool _bool)
    {
        if (_bool)
        {
            info.BuyCar(_data);
        }
        else
        {
            info.ActiveEskenasShopCurrency();
        }


    }





}
