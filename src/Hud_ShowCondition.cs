/*
 * Shows the level's condition in the HUD. SetInformation turns on one icon for the condition type
 * and gives the click-info helper a matching entry with the value 0. Icons are switched off only
 * by DeActiveAllObjects, which is called from LoadingBeforeStartGame. Calling SetInformation more
 * than once in a level would therefore leave several icons on.
 */
using UnityEngine;

public class Hud_ShowCondition : MonoBehaviour
{
    [SerializeField] private GameObject objEndPatienceUnit;
    [SerializeField] private GameObject objWrongDiagnosis;
    [SerializeField] private GameObject objFindSpecialUnit;
    [SerializeField] private GameObject objAngryUnit;

    [Header("ShowerInfo")]
    public ShowerInfoByClick showerInfo;

    public void LoadingBeforeStartGame()
    {
        showerInfo.LoadingBeforeStartGame();
        DeActiveAllObjects();
    }
    public void LoadingBeforeEndGame()
    {
        showerInfo.LoadingBeforeEndGame();
    }
    public void SetInformation(Dataset_Level.ConditionType _conditionType)
    {
        // EndPatienceUnit goes through SetInformationEndPatienceUnit, which turns on objEndPatienceUnit,
        // while AngryUnit uses SetInformationAngryUnit to turn on objAngryUnit. Any other condition
        // type changes nothing.
        if(_conditionType == Dataset_Level.ConditionType.EndPatienceUnit)
        {
            SetInformationEndPatienceUnit();
            // The helper always gets 0 here, unlike the goal display, which passes its target.
            showerInfo.SetInfo(DataShowerInfoByClick.Type.Codition_EndPatienceUnit,0);
        }
        else if(_conditionType == Dataset_Level.ConditionType.DoNotWrong)
        {
            SetInformationWrongDiagnosis();
            showerInfo.SetInfo(DataShowerInfoByClick.Type.Condition_DoNotWrong, 0);
        }
        else if(_conditionType == Dataset_Level.ConditionType.FindSpecialUnit)
        {
            SetInformationFindSpecialUnit();
            showerInfo.SetInfo(DataShowerInfoByClick.Type.Condition_FindSpecialUnit, 0);
        }

        else if(_conditionType == Dataset_Level.ConditionType.AngryUnit)
        {
            SetInformationAngryUnit();
            showerInfo.SetInfo(DataShowerInfoByClick.Type.Condition_AngryUnit, 0);
        }
    }

    public void SetInformationEndPatienceUnit()
    {
        objEndPatienceUnit.SetActive(true);
    }
    public void SetInformationWrongDiagnosis()
    {
        objWrongDiagnosis.SetActive(true);
    }
    public void SetInformationFindSpecialUnit()
    {
        objFindSpecialUnit.SetActive(true);
    }
    public void SetInformationAngryUnit()
    {
        objAngryUnit.SetActive(true);
    }
    public void DeActiveAllObjects()
    {
        objEndPatienceUnit.SetActive(false);
        objWrongDiagnosis.SetActive(false);
        objFindSpecialUnit.SetActive(false);
        objAngryUnit.SetActive(false);
    }
}
