/// <summary>
/// Names three bin tiers: wooden, silver and golden.
/// </summary>
public enum TypeBin
{
    Wooden,
    Silver,
    Golden
}
