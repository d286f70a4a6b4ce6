/*
 * Shows the current upgrade value next to the value of the next level. At the last level it
 * switches to a max view that shows the current value instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_InfoItem_Price : MonoBehaviour
{
    [SerializeField]
    private GameObject objIsExistNextValue;
    [SerializeField]
    private GameObject objMaxValue;
    [SerializeField]
    private Text txtNowValue;
    [SerializeField]
    private Text txtTargetValue;
    [SerializeField]
    private Text txtTargetValueMax;

    /// <summary>
    /// This field holds the value shown in the max text. SetActiveObjMaxValue reads it, so it must
    /// be set before SetObjectIsExistValue runs.
    /// </summary>
    private float targetValue;
    #region ViewLife
    public void LoadingBeforeStartGame()
    {

    }
    public void LoadingBeforeEndGame()
    {

    }
    #endregion
    #region Information
    public void SetInfo(Dataset_LevelUp.DataUpGrade _dataItem, int _index)
    {
        SetNowValue(_dataItem.Infos[_index].valueUpGrade);
        // For example, with 3 levels, index 1 shows Infos[1] now and Infos[2] as the target. Index
        // 2 is the last level, so its own value becomes the target and the max view is shown.
        if (_index < _dataItem.Infos.Length-1)
        {
            targetValue = _dataItem.Infos[_index+1].valueUpGrade;
            SetTargetValue(_dataItem.Infos[_index + 1].valueUpGrade);
            SetObjectIsExistValue(true);
        }
        else
        {
            targetValue = _dataItem.Infos[_index].valueUpGrade;
            SetObjectIsExistValue(false);
        }
      
    }
    public void SetNowValue(float _nowValue)
    {
        txtNowValue.text = _nowValue.ToString();
    }
    public void SetTargetValue(float _targetValue)
    {
        txtTargetValue.text = _targetValue.ToString();
        // The max text is also written here, but SetActiveObjMaxValue later overwrites it with
        // targetValue. Both writes give the same value.
        SetValueObjMaxValue(_targetValue.ToString());
    }

    public void SetObjectIsExistValue(bool _bool)
    {
        objIsExistNextValue.SetActive(_bool);
        // Exactly one of the next-value and max objects is active at any time.
        SetActiveObjMaxValue(!_bool);
    }


    public void SetImage(Sprite _sprite)
    {

    }
    public void SetActiveObjMaxValue(bool _bool)
    {
        objMaxValue.SetActive(_bool);
        // The text is refreshed from targetValue whenever the visibility changes.
        SetValueObjMaxValue(targetValue.ToString());
    }
    public void SetValueObjMaxValue(string _text)
    {
        txtTargetValueMax.text = _text;
    }
    #endregion
    #region OnClick
    #endregion
}
