/*
 * Car shop carousel panel. SetInfo pairs each car tile with the vehicle record of the same type
 * and routes price clicks through a_OnClickPriceACar. SetActive(true) resets the view to the first
 * car and snaps every tile into position. The arrow buttons move indexShowCar, show or hide
 * themselves at the ends, update every tile's Index and the page circles, and are locked for half
 * a second after each press. BuyCar refreshes a single tile once a purchase goes through.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

public class ShowerInfoCarShop : MonoBehaviour
{
    [SerializeField] GameObject obj;
    [SerializeField] ShowerCarInShop[] showerCarsInShop;
    [SerializeField] GameObject[] objCars;
    [SerializeField] Clickable_Ui clickable_Ui_exit;
    [SerializeField] ShowerInfoCarShop_ShowerCurrencyEskenas showerCurrency;

    [Header("->Arrow")]
    [SerializeField] GameObject objRightArrow;
    [SerializeField] GameObject objLeftArrow;
    [SerializeField] Clickable_Ui rightArrow;
    [SerializeField] Clickable_Ui leftArrow;
    /// <summary>
    /// Index of the centred tile; both SetActive and SetInfo reset it to 0.
    /// </summary>
    [SerializeField] int indexShowCar;

    /// <summary>
    /// True during the half-second OnClickArrow coroutine; arrow presses are ignored while it is
    /// set.
    /// </summary>
    bool clickArrow;

    [Header("->Circle")]
    [SerializeField] ShowerCarShop_Circles showerCarShop_Circles;


    public event System.Action<DataTypeVehicle.VipVehicle> a_OnClickPriceACar;
    public event System.Action a_OnClickExit;
    private void OnEnable()
    {
        clickable_Ui_exit.a_onClick += OnClickExit;
        rightArrow.a_onClick += OnClickRightArrow;
        leftArrow.a_onClick += OnClickLeftArrow;
    }
    private void OnDisable()
    {
        clickable_Ui_exit.a_onClick -= OnClickExit;
        rightArrow.a_onClick -= OnClickRightArrow;
        leftArrow.a_onClick -= OnClickLeftArrow;

    }
    public void LoadingBeforeStartGame()
    {
        for (int i = showerCarsInShop.Length - 1; i >= 0; i--)
        {
            showerCarsInShop[i].LoadingBeforeStartGame();
        }
        showerCurrency.LoadingBeforeStartGame();
        SetActive(false);

    }

    public void LoadingBeforeEndGame()
    {
        for (int i = showerCarsInShop.Length - 1; i >= 0; i--)
        {
            showerCarsInShop[i].LoadingBeforeEndGame();
        }
        showerCurrency.LoadingBeforeEndGame();
    }

    public void SetActive(bool _bool)
    {
        indexShowCar = 0;
        obj.SetActive(_bool);

        if (_bool)
        {
            // Only when showing: tiles snap to their default positions for index 0.
            UpDateState_Defult(indexShowCar);
        }
    }
    public void SetInfo(DataTypeVehicle _dataTypeVehicle, System.Action<DataTypeVehicle.VipVehicle> _a_OnclickPrice)
    {
        indexShowCar = 0;


        // Replaces any earlier handler; each tile is given OnClickPriceACar, so its click is
        // forwarded through this field.
        a_OnClickPriceACar = _a_OnclickPrice;
        for (int i = showerCarsInShop.Length - 1; i >= 0; i--)
        {
            for (int j = _dataTypeVehicle.vipCars.Length - 1; j >= 0; j--)
            {
                // Each tile takes the first matching record found scanning from the end of
                // vipCars; a tile with no matching type keeps whatever it showed before.
                if (showerCarsInShop[i].ReturnTypeVehicle() == _dataTypeVehicle.vipCars[j].typeVipCar)
                {
                    showerCarsInShop[i].SetInfo(_dataTypeVehicle.vipCars[j], OnClickPriceACar);
                    break;
                }
            }
        }
    }

    public void OnClickPriceACar(DataTypeVehicle.VipVehicle _dataCar)
    {
        if(a_OnClickPriceACar != null)
        {
            a_OnClickPriceACar(_dataCar);
        }
        

    }

    public void BuyCar(DataTypeVehicle.VipVehicle _dataVipVehicle)
    {
        for (int i = showerCarsInShop.Length - 1; i >= 0; i--)
        {
            if (showerCarsInShop[i].ReturnTypeVehicle() == _dataVipVehicle.typeVipCar)
            {
                // The new record is shown with no price callback, so clicking the now-bought tile
                // does nothing.
                showerCarsInShop[i].SetInfo(_dataVipVehicle, null);
                break;
            }
        }
    }

    #region Arrow
    public void UpDateState_Defult(int _index)
    {
        // Tiles before indexShowCar get -1, tiles after it get 1 and the centred one gets 0; with
        // three tiles and index 1 that is -1, 0, 1.
        for (int i = 0; i < showerCarsInShop.Length; i++)
        {
            if (i < indexShowCar)
            {
                showerCarsInShop[i].DefultAnimation_startGame(-1);
            }
            else if (i > indexShowCar)
            {
                showerCarsInShop[i].DefultAnimation_startGame(1);
            }
            else
            {
                showerCarsInShop[i].DefultAnimation_startGame(0);

            }
        }
        // The default view always starts at the first car, so the left arrow hides and the right
        // one shows.
        objLeftArrow.SetActive(false);
        objRightArrow.SetActive(true);
        SetInfoCircles(_index);
    }


    /// <summary>
    /// Same -1/0/1 split as UpDateState_Defult, but only through the Animator parameter, so tiles
    /// animate rather than snap.
    /// </summary>
    public void UpDateState(int _index)
    {
        for (int i = 0; i < showerCarsInShop.Length; i++)
        {
            if (i < indexShowCar)
            {
                showerCarsInShop[i].UpDateState(-1);
            }
            else if (i > indexShowCar)
            {
                showerCarsInShop[i].UpDateState(1);
            }
            else
            {
                showerCarsInShop[i].UpDateState(0);

            }
        }
        SetInfoCircles(_index);
    }

    #endregion Arrow
    public void OnClickExit()
    {
        if(a_OnClickExit!=null)
        {
            a_OnClickExit();
        }

        SetActive(false);
    }

    //leftArrow
    public void OnClickLeftArrow()
    {
        if(clickArrow)
        {
            return;
        }
        // Starts the lock before moving, so a second press within 0.5 seconds returns early.
        StartCoroutine(OnClickArrow());
        indexShowCar--;
        // Clamped at 0, where the left arrow hides; the right arrow is always shown again, since
        // there is a car to the right.
        if (indexShowCar <= 0)
        {

            indexShowCar = 0;
            objLeftArrow.SetActive(false);
        }
        else
        {
            if(!objLeftArrow.activeSelf)
            {
                objLeftArrow.SetActive(true);
            }

        }
        if(!objRightArrow.activeSelf)
        {
            objRightArrow.SetActive(true);
        }
        UpDateState(indexShowCar);
    }
    //rightArrow
    public void OnClickRightArrow()
    {

        if (clickArrow)
        {
            return;
        }
        StartCoroutine(OnClickArrow());
        indexShowCar++;
        // Hides the right arrow on reaching the last tile: with three tiles, two presses from 0
        // reach index 2, which equals Length - 1.
        if (indexShowCar >= showerCarsInShop.Length - 1)
        {
            objRightArrow.SetActive(false);
        }
        else
        {
            if(!objRightArrow.activeSelf)
            {
                objRightArrow.SetActive(true);
            }

        }
        if(!objLeftArrow.activeSelf)
        {
            objLeftArrow.SetActive(true);
        }

        UpDateState(indexShowCar);

    }

    public IEnumerator OnClickArrow()
    {
        clickArrow = true;
        yield return new WaitForSeconds(0.5f);
        clickArrow = false;
    }

    public void SetInfoCircles(int _index)
    {
        showerCarShop_Circles.SetInfo(_index);
    }

    public void ActiveEskenasShopCurrency()
    {
        // ShowerCarShopManager calls this when CanBuy receives false.
        showerCurrency.ActiveEskenasShop(true);
    }
}
