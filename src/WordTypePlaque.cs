/// <summary>
/// The letter of a licence plate made at random, shown on the plate as it is named.
/// </summary>
public enum WordTypePlaque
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
