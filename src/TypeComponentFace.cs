/// <summary>
/// Names the face parts: face, open eyes and closed eyes.
/// </summary>
public enum TypeComponentFace
{
    Face,
    Eyes,
    ClosedEyes
}
