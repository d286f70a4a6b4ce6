// Stands in for UnityEngine.SceneManagement: scenes are built by code the host registers by name.
// LoadScene is carried out at the end of the current (or next) Engine.Step, as Unity loads on the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; }
        internal Scene(string name) { this.name = name; }
    }

    public static class SceneManager
    {
        internal const string DontDestroyScene = "DontDestroyOnLoad";
        static readonly Dictionary<string, Action<Scene>> registry = new Dictionary<string, Action<Scene>>();
        static readonly Queue<(string, LoadSceneMode)> pending = new Queue<(string, LoadSceneMode)>();
        static string active = "Untitled", building;
        internal static string SceneForNewObjects => building ?? active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // Host: the code that builds a scene's objects (run through Engine.Build inside the load, before sceneLoaded).
        public static void Register(string name, Action<Scene> build) => registry[name] = build;

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!registry.ContainsKey(sceneName))
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            else pending.Enqueue((sceneName, mode));
        }

        internal static void LoadPending()
        {
            while (pending.Count > 0)
            {
                var (name, mode) = pending.Dequeue();
                if (mode == LoadSceneMode.Single)
                {
                    foreach (var go in GameObject.all.ToArray())
                        if (!go.destroyed && go.transform.parent == null && !go.asset && go.scene != DontDestroyScene) Object.Destroy(go);
                    active = name;
                }
                var scene = new Scene(name);
                building = name;
                try { Engine.Build(() => registry[name](scene)); }
                finally { building = null; }
                try { sceneLoaded?.Invoke(scene, mode); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        internal static void Reset()
        {
            pending.Clear();
            sceneLoaded = null;
            active = "Untitled";
            building = null;
        }
    }
}
