/*
 * Fills the goal entry of the level info panel. After the base SectionLevelInfo setup it shows the
 * goal's sprite, label and target value, and configures the click-info with the goal type and
 * value.
 */
using UnityEngine;
using UnityEngine.UI;

public class Goal_InfoLevel_Ui_Menu : SectionLevelInfo
{
    [SerializeField] private Text txt_Value;
    public int Value;
    public override void LoadingBeforeStartGame(bool _Deactive)
    {
        base.LoadingBeforeStartGame(_Deactive);
    }

    public override void LoadingBeforeEndGame()
    {
        base.LoadingBeforeEndGame();
    }

    public override void SetInformation(Dataset_Level _dataLevel)
    {
        // The base call runs even for null data; only the goal-specific fields below are skipped
        // when _dataLevel is null.
        base.SetInformation(_dataLevel);

        if (_dataLevel != null)
        {
            // GoalType's integer value indexes goalData directly, so sprites and textes must be
            // ordered like the enum. A GoalType outside the four checked below still gets a
            // sprite, text and value, but no click-info update.
            image.sprite = infoLevel.goalData.sprites[(int)_dataLevel.goal.goalType];
            txtInfo.text = infoLevel.goalData.textes[(int)_dataLevel.goal.goalType];
            txt_Value.text = _dataLevel.goal.Value.ToString();

            if (_dataLevel.goal.goalType == Dataset_Level.GoalType.Coin)
            {
                showerInfo.SetInfo(DataShowerInfoByClick.Type.Goal_Coin, _dataLevel.goal.Value);
            }
            else if (_dataLevel.goal.goalType == Dataset_Level.GoalType.ConsentUnit)
            {
                showerInfo.SetInfo(DataShowerInfoByClick.Type.Goal_ConsentUnit, _dataLevel.goal.Value);

            }
            else if (_dataLevel.goal.goalType == Dataset_Level.GoalType.RecordTrubledUnits)
            {
                showerInfo.SetInfo(DataShowerInfoByClick.Type.Goal_RecordTrubledUnits, _dataLevel.goal.Value);

            }
            else if (_dataLevel.goal.goalType == Dataset_Level.GoalType.UnitPass)
            {
                showerInfo.SetInfo(DataShowerInfoByClick.Type.Goal_UnitPass, _dataLevel.goal.Value);

            }
        }
    }

}
