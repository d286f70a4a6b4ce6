/*
 * Upgrade button for the bottle's capacity tiers. It shows the cost of the current tier and the
 * current and next capacity, read from DataWaterBattle at its stored tier index. It hides itself
 * at the last tier. SetInformation must be called before a click, because OnClick redraws from the
 * stored data after raising its event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class Menu_WaterBottle_UpgradeButton : MonoBehaviour
{
    public event Action a_OnClick;

    [SerializeField] private Clickable_Ui clickable_Ui;
    [SerializeField] private GameObject objButtonUpgrade;
    [SerializeField] private GameObject objCurrencyNeed;
    [SerializeField] private Text textNowCapecity;
    [SerializeField] private Text textNextCapecity;
    [SerializeField] private GameObject arrowCapecity;
    [SerializeField] private GameObject objNextTextCapecity;
    [SerializeField] private Image imgCurrencyNeed;
    [SerializeField] private Text ValueCurrencyNeed;

    private DataWaterBattle dataWaterBattle;

    public void LoadingBeforeStartMenu()
    {
        clickable_Ui.a_onClick += OnClick;
    }

    public void LoadingBeforeEndMenu()
    {
        clickable_Ui.a_onClick -= OnClick;
    }

    /// <summary>
    /// Redraws after the event so any tier change made by a subscriber shows at once. Without
    /// subscribers nothing happens.
    /// </summary>
    public void OnClick()
    {
        if (a_OnClick != null)
        {
            a_OnClick();
            SetInformation(dataWaterBattle);
        }
    }

    public void SetActive(bool _bool)
    {
        objButtonUpgrade.SetActive(_bool);
    }

    public void SetInformation(DataWaterBattle _dataWaterBottle)
    {
        dataWaterBattle = _dataWaterBottle;
        ShowNeedCurrency(dataWaterBattle);
        ShowCapecity(dataWaterBattle);
    }

    public void SetActiveCurrency(bool _bool)
    {
        objCurrencyNeed.SetActive(_bool);
    }

    /// <summary>
    /// Uses the entry at the current tier. A positive count shows that currency's sprite and
    /// amount; zero or less hides the cost display.
    /// </summary>
    public void ShowNeedCurrency(DataWaterBattle _dataWaterBottle)
    {
        if (_dataWaterBottle.dataCapacities[_dataWaterBottle.indexDataCapecity].currencyNeeded.count > 0)
        {
            SetActiveCurrency(true);
            imgCurrencyNeed.sprite = CurrencyManager.Instance.GetCurrency(_dataWaterBottle.dataCapacities[_dataWaterBottle.indexDataCapecity].currencyNeeded, false, false).sprite;
            ValueCurrencyNeed.text = _dataWaterBottle.dataCapacities[_dataWaterBottle.indexDataCapecity].currencyNeeded.count.ToString();
            return;
        }
        SetActiveCurrency(false);
        return;
    }

    /// <summary>
    /// With three tiers and index 0, it shows tier 0 and tier 1 capacities with the arrow and
    /// button visible. At index 2 the next text is cleared and the arrow and button are hidden. The
    /// index must lie inside the list.
    /// </summary>
    public void ShowCapecity(DataWaterBattle _dataWaterBottle)
    {
        int cacheValueNow = _dataWaterBottle.dataCapacities[_dataWaterBottle.indexDataCapecity].Capecity;

        if (_dataWaterBottle.indexDataCapecity < _dataWaterBottle.dataCapacities.Count - 1)
        {
            int cacheValueNext = _dataWaterBottle.dataCapacities[_dataWaterBottle.indexDataCapecity + 1].Capecity;
            textNowCapecity.text = cacheValueNow.ToString();
            textNextCapecity.text = cacheValueNext.ToString();
            SetActiveArrowCapecity(true);
            SetActive(true);
            return;
        }
        textNextCapecity.text = string.Empty;
        textNowCapecity.text = cacheValueNow.ToString();
        SetActiveArrowCapecity(false);
        SetActive(false);
    }

    /// <summary>
    /// The arrow and the next-capacity text are always shown or hidden together.
    /// </summary>
    public void SetActiveArrowCapecity(bool _bool)
    {
        arrowCapecity.SetActive(_bool);
        SetActiveObjNextTextCapecity(_bool);
    }

    public void SetActiveObjNextTextCapecity(bool _bool)
    {
        objNextTextCapecity.SetActive(_bool);
    }
}
