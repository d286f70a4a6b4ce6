/*
 * Shows the currency cost of replacing a task and forwards clicks from the Clickable_Ui to
 * a_OnClick listeners. SetInfo stores the cost and redraws it. Subscription happens in
 * LoadingBeforeStartGame and is undone in LoadingBeforeEndMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemDailyTask_Refresh : MonoBehaviour
{
    [SerializeField] Clickable_Ui clickable_Ui;
    [SerializeField] Image imageCurrencyNeed;
    [SerializeField] Text txt_valueCurrencyNeed;
    [SerializeField] GameObject obj_txt_valueCurrencyNeed;
    CurrencyManager.CurrencyNeeded curencyNeed;
    public event System.Action a_OnClick;

    public void LoadingBeforeStartGame()
    {
        clickable_Ui.a_onClick += OnClick;
    }


    public void LoadingBeforeEndMenu()
    {
        clickable_Ui.a_onClick -= OnClick;
    }

    public void SetActive(bool _bool)
    {
     
        this.gameObject.SetActive(_bool);
    }


    public void OnClick()
    {
        
        if (a_OnClick != null)
        {
            a_OnClick();
        }
    }

    public void SetInfo(CurrencyManager.CurrencyNeeded _currencyNeeded)
    {
        curencyNeed = _currencyNeeded;
        // The cost is stored before redrawing because SetInfoCurrencyNeeded reads only the field,
        // so it can be called again later to redraw the same cost.
        SetInfoCurrencyNeeded();
    }

    public void SetInfoCurrencyNeeded()
    {
        imageCurrencyNeed.sprite = CurrencyManager.Instance.GetCurrency(curencyNeed, false, false).sprite;

        // A count of 1 or less hides the number and leaves only the icon. A count of 5 shows "5".
        if (curencyNeed.count <= 1)
        {
            obj_txt_valueCurrencyNeed.SetActive(false);
        }
        else if (curencyNeed.count > 1)
        {
            obj_txt_valueCurrencyNeed.SetActive(true);
            txt_valueCurrencyNeed.text = curencyNeed.count.ToString();
        }
    }
}
