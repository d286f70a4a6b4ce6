/// <summary>
/// Names four scenes: Core, Menu, GamePlay and EditorFace.
/// </summary>
public enum SceneEnum
{
    Core,
    Menu,
    GamePlay,
    EditorFace
}
