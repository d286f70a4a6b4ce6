/*
 * Special inspection booster button that selects its info entry before the shared booster setup.
 */
using UnityEngine;

public class SpecialInspection_Booster : Booster
{
    public override void SetInformation(DataBoosters.DataBooster _dataBooster)
    {
        showerInfo.SetInfo(DataShowerInfoByClick.Type.Booster_SpecialInspection, 0);
        base.SetInformation(_dataBooster);
    }
}
