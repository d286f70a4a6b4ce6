/// <summary>
/// Names the eight power-up kinds, from Seller through Again.
/// </summary>
public enum TypePowerUp
{
    Seller,
    Musician,
    ObvirexRobot,
    IdentityCard,
    CarCard,
    ExtraTime,
    ExtraUnit,
    Again
}
