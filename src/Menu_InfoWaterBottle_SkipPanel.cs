/*
 * Popup for skipping the wait early. It hides itself on setup, shows the gem price and currency
 * icon taken from the data's skip settings, and shows a remaining-time string. It re-raises its
 * gem button's click as a_OnClickGem for the owning menu to handle.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using RTLTMPro;
using System;






public class Menu_InfoWaterBottle_SkipPanel : MonoBehaviour
{
    [SerializeField] Clickable_Ui clickable_Ui_Exit;
    [SerializeField] Clickable_Ui clickable_Ui_Gem;
    [SerializeField] Text txt_ValueGem;
    [SerializeField] Image imageGem;
    [SerializeField] Text txt_timeCache;
    private DataWaterBattle dataWaterBattle;
    private string timeCache;
    /// <summary>
    /// Raised when the gem button is clicked; the panel itself spends nothing and changes no data.
    /// </summary>
    public event Action a_OnClickGem;
    public void LoadingBeforeStartMenu()
    {
        clickable_Ui_Gem.a_onClick += OnClickGem;
        clickable_Ui_Exit.a_onClick += OnClickExit;
        SetActive(false);
    }

    /// <summary>
    /// Must mirror LoadingBeforeStartMenu, because a second start without this end would fire each
    /// handler twice.
    /// </summary>
    public void LoadingBeforeEndMenu()
    {
        clickable_Ui_Gem.a_onClick -= OnClickGem;
        clickable_Ui_Exit.a_onClick -= OnClickExit;
    }
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }
    public void SetInfo(DataWaterBattle _dataWaterBottle)
    {
        dataWaterBattle = _dataWaterBottle;
        SetValueGem(dataWaterBattle);
        SetImage(dataWaterBattle);
    }

    public void OnClickExit()
    {
        SetActive(false);
    }
    public void OnClickGem()
    {
        if(a_OnClickGem != null)
        {
            a_OnClickGem();
        }
        
    }

    /// <summary>
    /// The owning menu writes countCurrency just before calling SetInfo, so the price shown matches
    /// the remaining time at the moment of the click.
    /// </summary>
    public void SetValueGem(DataWaterBattle _dataWaterBottle)
    {
        txt_ValueGem.text = _dataWaterBottle.dataSkips.countCurrency.ToString();
    }
    public void SetImage(DataWaterBattle _dataWaterBottle)
    {
        imageGem.sprite = CurrencyManager.Instance.GetCurrency(_dataWaterBottle.dataSkips.currencyName).sprite;
    }
    public void SetTimer(int _timeCache, string _textTimeCache)
    {
        txt_timeCache.text = _textTimeCache;

    }
}
