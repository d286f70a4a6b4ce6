/// <summary>
/// The letter of a licence plate, shown on the plate as it is named.
/// </summary>
public enum WordType
{
    ب,
    ج,
    د,
    س,
    ص,
    ط,
    ق,
    ل,
    م,
    ن,
    و,
    ه,
    ی
}
