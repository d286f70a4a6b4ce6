/*
 * Tracks and switches scenes from one static place. Load can cover the switch with the Core black
 * page, running the tutorial check and SceneManager.LoadScene after the page is shown. SceneLoaded
 * must be told the new scene, so that CurrentScene and LastScene move and the main music plays or
 * stops. HideBlackPage later removes the cover and then raises OnLoadSceneEvent. The other loaders
 * add scenes by name in additive mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public static class Scenes
{

    private static string CatchScene = "";
    private static SceneEnum _currentScene;
    private static SceneEnum _lastScene;
    private static SceneEnum CatchSceneEnum = SceneEnum.Menu;

    public static SceneEnum CurrentScene => _currentScene;
    public static SceneEnum LastScene => _lastScene;

    public static void SetCatchScene(SceneEnum scene)
    {
        CatchScene = GetSceneName(scene);
        CatchSceneEnum = scene;
    }
    /// <summary>
    /// Remembers the start scene and loads it behind the black page, since withBlackPage defaults
    /// to true.
    /// </summary>
    public static void LoadStartScene(SceneEnum _CatchSceneEnum)
    {
        CatchSceneEnum = _CatchSceneEnum;
        Load(CatchSceneEnum);
    }

    public delegate void OnLoadSceneDelegate(SceneEnum currentScene);
    public static event OnLoadSceneDelegate OnLoadSceneEvent;
    /// <summary>
    /// The old current scene becomes LastScene before the new one is stored. Core and Menu start
    /// the main music, GamePlay stops it, and other scenes leave it as it is.
    /// </summary>
    public static void SceneLoaded(SceneEnum scene)
    {
        _lastScene = _currentScene;
        _currentScene = scene;

        switch (scene)
        {
            case SceneEnum.Core:
                if (MainMusic.Instance)
                {
                    MainMusic.Instance.Play();
                }
                break;
            case SceneEnum.Menu:
                if (MainMusic.Instance)
                {
                    MainMusic.Instance.Play();
                }
                break;
            case SceneEnum.GamePlay:
                if (MainMusic.Instance)
                {
                    MainMusic.Instance.Stop();
                }
                break;
        }
    }

    /// <summary>
    /// Without a Core instance the event is not raised at all; otherwise it fires after the hide
    /// finishes, or at once if the page is not black.
    /// </summary>
    public static void HideBlackPage()
    {
        if (!Core.Instance)
        {
            return;
        }

        if (Core.Instance.BlackPageRefrence.IsBlack)
        {
            Core.Instance.BlackPageRefrence.Hide(()=> 
            {
                if(OnLoadSceneEvent!=null)
                    OnLoadSceneEvent.Invoke(CurrentScene);
            });
        }
        else
        {
            if(OnLoadSceneEvent!=null)
                OnLoadSceneEvent.Invoke(CurrentScene);
        }
    }

    public static void Load(SceneEnum scene, bool withBlackPage=true)
    {
        if (!withBlackPage)
        {
            SceneManager.LoadScene(GetSceneName(scene));
        }
        else
        {
            // Without Core there is no black page, so the scene loads directly.
            if (Core.Instance)
            {
                Core.Instance.BlackPageRefrence.Show(
                    () => {TutorialManager_Test.Instance.CheckActiveTutorial4(); SceneManager.LoadScene(GetSceneName(scene)); }
                    ,true);

            }
            else
            {
                SceneManager.LoadScene(GetSceneName(scene));
            }
        }

        SceneManager.sceneLoaded += SceneManager_sceneLoaded;
    }

    private static void SceneManager_sceneLoaded(Scene arg0, LoadSceneMode arg1)
    {
        SceneManager.sceneLoaded -= SceneManager_sceneLoaded;
    }

    /// <summary>
    /// Additive loading keeps the scenes that are already open.
    /// </summary>
    public static void LoadAdditive(string name)
    {
        SceneManager.LoadScene(name, LoadSceneMode.Additive);
    }

    public static void LoadCity(string name)
    {
        SceneManager.LoadScene(name, LoadSceneMode.Additive);
    }

    public static void LoadRoom(int index)
    {
    }

    public static void LoadLevel(int index)
    {

    }

    public static void LoadMap(string mapName)
    {
        SceneManager.LoadScene(mapName, LoadSceneMode.Additive);
    }

    /// <summary>
    /// Maps an enum value to the scene name used by SceneManager; values not listed keep the
    /// initial result.
    /// </summary>
    public static string GetSceneName(SceneEnum scene)
    {
        string result = "";
        switch (scene)
        {
            case SceneEnum.Core:
                result = "Core";
                break;

            case SceneEnum.Menu:
                result = "Menu";
                break;

            case SceneEnum.GamePlay:
                result = "GamePlay";
                break;
            case SceneEnum.EditorFace:
                result = "EditorFace";
                break;
        }
        return result;
    }

    public static void LoadLevel(string levelName)
    {
        SceneManager.LoadScene(levelName, LoadSceneMode.Additive);
    }
}
