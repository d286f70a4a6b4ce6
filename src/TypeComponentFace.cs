public enum TypeComponentFace
{
    Face,
    Hair,
    Eyes,
    ClosedEyes,
    Eyebrows,
    Nose,
    Mouth,
    Beard
}
