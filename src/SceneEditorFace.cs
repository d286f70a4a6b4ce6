/*
 * SceneController subclass with no members of its own, so it behaves exactly as SceneController.
 */
using UnityEngine;

public class SceneEditorFace : SceneController
{

}
