/*
 * Closed road booster button that selects its info entry before the shared booster setup.
 */
using UnityEngine;

public class closedRoad_Booster : Booster
{
    public override void SetInformation(DataBoosters.DataBooster _dataBooster)
    {
        showerInfo.SetInfo(DataShowerInfoByClick.Type.Booster_ClosedRoad, 0);
        base.SetInformation(_dataBooster);
    }
}
