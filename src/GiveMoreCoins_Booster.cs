/*
 * Coin booster button that selects the GiveMoreCoin info entry before the shared booster setup.
 */
using UnityEngine;

public class GiveMoreCoins_Booster : Booster
{
    public override void SetInformation(DataBoosters.DataBooster _dataBooster)
    {
        showerInfo.SetInfo(DataShowerInfoByClick.Type.Booster_GiveMoreCoin, 0);
        base.SetInformation(_dataBooster);
    }
}
