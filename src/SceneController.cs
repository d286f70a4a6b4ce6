/*
 * Base scene start logic. If the Core scene is not loaded yet, it records this scene and loads
 * Core first. Otherwise it reports the scene as loaded and hides the black page.
 */
using UnityEngine;

public class SceneController : MonoBehaviour
{
    public SceneEnum MyScene;
    public bool ManualBlackPageHiding;

    protected virtual void Start()
    {
        if(!Core.Instance)
        {
            // This scene is recorded before Core loads, presumably so the loading flow can return
            // to it.
            Scenes.SetCatchScene(MyScene);
            Scenes.Load(SceneEnum.Core, true);
        }
        else
        {
            Scenes.SceneLoaded(MyScene);
            // When ManualBlackPageHiding is set, the subclass must call HideBlackPage itself.
            if (!ManualBlackPageHiding)
                HideBlackPage();
        }


    }

    public virtual void HideBlackPage()
    {
        Scenes.HideBlackPage();
    }
}
