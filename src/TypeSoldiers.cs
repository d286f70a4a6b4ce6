/// <summary>
/// Names three checking roles: inquiry, trunk check and dog.
/// </summary>
public enum TypeSoldiers
{
    inquiry,
    checkTrunk,
    Dog
}
