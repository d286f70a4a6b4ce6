/// <summary>
/// Names the four booster kinds the game offers.
/// </summary>
public enum TypeBooster
{
    KeepingGateSoldierAwake,
    MoreCoin,
    ClosedRoad,
    SpecialInspection
}
