/*
 * Buy button of the upgrade popup. At the last level it shows a max marker. Otherwise it shows the
 * cost and currency icon from the first currency of the current level, and it fires the callback
 * given to SetInfo when clicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static LantaLin.SpecialData.Sound;
using Dalsaza.Client.Sound;

public class UpGrade_InfoItem_Coin : MonoBehaviour
{
    public event Action a_OnClickBuy;

    [SerializeField]
    private GameObject objMax;
    [SerializeField]
    private GameObject objValue;
    [SerializeField]
    private Clickable_Ui clickable_Ui;

    [SerializeField]
    private Text txt_ValueCoin;
    [SerializeField]
    private Image image;

    private Dataset_LevelUp.DataUpGrade dataUpGrade;

    private int indexInfoItem;

    public void LoadingBeforeStartGame()
    {
        // This subscription is paired with the removal in LoadingBeforeEndGame.
        clickable_Ui.a_onClick += OnClick;
    }
    public void LoadingBeforeEndGame()
    {
        clickable_Ui.a_onClick -= OnClick;
    }

    public void OnClick()
    {
        if (a_OnClickBuy != null)
            a_OnClickBuy();
    }
    public void SetInfo(Dataset_LevelUp.DataUpGrade _dataUpGrade,int _index,Action _a_ClickBuy)
    {
        // The callback is assigned rather than added, so only the most recent callback fires.
        a_OnClickBuy = _a_ClickBuy;
        dataUpGrade = _dataUpGrade;
        indexInfoItem = _index;
        SetValueCoin(_dataUpGrade, _index);
    }
    public void SetValueCoin(Dataset_LevelUp.DataUpGrade _dataUpGrade, int _index)
    {

        int lastLevel = _dataUpGrade.Infos.Length - 1;

        // For example, with 4 levels lastLevel is 3. Index 3 shows the max object and returns
        // before currencies is read, so the last level needs no cost.
        if(_index==lastLevel)
        {
            SetActiveObjMax(true);
            SetActiveObjValue(false);
            return;
        }
        SetActiveObjMax(false);
        SetActiveObjValue(true);

        // Only the first currency of a level is shown. Levels below the last must have at least
        // one entry.
        var item = _dataUpGrade.Infos[_index].currencies[0];
        txt_ValueCoin.text = item.count.ToString();

        // Only the sprite is used from the currency that CurrencyManager returns.
        image.sprite = CurrencyManager.Instance.GetCurrency(item, false, false).sprite;
    }

    public void SetActiveObjMax(bool _bool)
    {
        objMax.SetActive(_bool);
    }
    public void SetActiveObjValue(bool _bool)
    {
        objValue.SetActive(_bool);
    }
}
