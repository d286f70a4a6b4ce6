public enum TypeBin
{
    Wooden,
    Silver
}
