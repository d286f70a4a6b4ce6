/*
 * Gate soldier booster button that selects its info entry, index 0, before the shared setup.
 */
using UnityEngine;

public class KeepingGateSoldierAwake_Booster : Booster
{
    public override void SetInformation(DataBoosters.DataBooster _dataBooster)
    {
        showerInfo.SetInfo(DataShowerInfoByClick.Type.Booster_KeepingGateSoldierAwake, 0);
        base.SetInformation(_dataBooster);
    }
}
