/*
 * Fills the condition entry of the level info panel from a Dataset_Level. The base
 * SectionLevelInfo does the shared setup. This class then picks the click-info type, sprite and
 * text for the level's condition, or hides itself when there is none. The start and end loading
 * overrides only forward to the base.
 */
using UnityEngine;

public class Condition_InfoLevel_Ui_Menu : SectionLevelInfo
{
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
        // A null level leaves the entry exactly as it was, including whether it is active, because
        // base.SetInformation runs only for non-null data.
        if (_dataLevel != null)
        {
            base.SetInformation(_dataLevel);

            if (_dataLevel.m_conditionType == Dataset_Level.ConditionType.None)
            {
                image.sprite = null;
                txtInfo.text = null;

                gameObject.SetActive(false);
            }
            else
            {
                switch (_dataLevel.m_conditionType)
                {
                    case Dataset_Level.ConditionType.AngryUnit:
                        showerInfo.SetInfo(DataShowerInfoByClick.Type.Condition_AngryUnit);
                        break;
                    case Dataset_Level.ConditionType.DoNotWrong:
                        showerInfo.SetInfo(DataShowerInfoByClick.Type.Condition_DoNotWrong);
                        break;
                    case Dataset_Level.ConditionType.EndPatienceUnit:
                        showerInfo.SetInfo(DataShowerInfoByClick.Type.Codition_EndPatienceUnit);
                        break;
                    case Dataset_Level.ConditionType.FindSpecialUnit:
                        showerInfo.SetInfo(DataShowerInfoByClick.Type.Condition_FindSpecialUnit);
                        break;
                }
                // Sprites and texts are indexed by the enum value minus one, so an enum value of 1
                // reads slot 0. conditionData's arrays must follow the ConditionType order shifted
                // by one. A result below zero hides the entry, as None does.
                int conditionIndex = (int)_dataLevel.m_conditionType - 1;

                if (conditionIndex < 0)
                {
                    image.sprite = null;
                    txtInfo.text = null;

                    gameObject.SetActive(false);
                }
                else
                {
                    image.sprite = infoLevel.conditionData.sprites[conditionIndex];
                    txtInfo.text = infoLevel.conditionData.textes[conditionIndex];
                }
            }
        }
    }
}
