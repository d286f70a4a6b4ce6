/// <summary>
/// Names the eight upgradable items, from gates to police station.
/// </summary>
public enum TypeItemUpgrade
{
    Gates,
    CheckTrunkSoldier,
    InquirySoldier,
    GateSoldier,
    PoliceCar,
    Penalty,
    Dog,
    PoliceStation
}
