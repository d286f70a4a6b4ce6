/*
 * Shows a level's win condition in the menu, building on the SectionLevelInfo base. SetInformation
 * runs the base setup first. It then picks the win sprite and text by the win type's numeric
 * value, and for time and unit-pass wins writes the target value and sets the click-info type.
 */
using UnityEngine;
using UnityEngine.UI;

public class Win_InfoLevel_Ui_Menu : SectionLevelInfo
{

    [SerializeField]
    Text txt_Value;

    [SerializeField]
    int value;
    /// <summary>
    /// Adds nothing to the base behaviour; it exists only as an override point.
    /// </summary>
    public override void LoadingBeforeStartGame(bool _Deactive)
    {
        base.LoadingBeforeStartGame(_Deactive);

    }
    public override void LoadingBeforeEndGame()
    {
        base.LoadingBeforeEndGame();
    }

    /// <summary>
    /// Uses the win type as an index, so the winData sprites and texts arrays must be ordered to
    /// match the enum. A time win of 30 shows "30 s ", while a unit-pass win of 30 shows "30". Any
    /// other win type leaves txt_Value unchanged.
    /// </summary>
    public override void SetInformation(Dataset_Level _dataLevel)
    {
        base.SetInformation(_dataLevel);

        if (_dataLevel != null)
        {
            image.sprite = infoLevel.winData.sprites[(int)_dataLevel.win.WinType];

            if (txtInfo != null)
            {
                txtInfo.text = infoLevel.winData.textes[(int)_dataLevel.win.WinType];
            }
            if (_dataLevel.win.WinType == Dataset_Level.WinType.Time)
            {
                showerInfo.SetInfo(DataShowerInfoByClick.Type.Win_Time, 0);
                txt_Value.text = _dataLevel.win.Value.ToString() + " s ";
                // Returns early because a time win needs no further checks.
                return;
            }
            if (_dataLevel.win.WinType == Dataset_Level.WinType.UnitPass)
            {
                showerInfo.SetInfo(DataShowerInfoByClick.Type.Win_UnitPass, 0);
                txt_Value.text = _dataLevel.win.Value.ToString();
            }
        }

      
    }
}
