// Starts the game as the host does (scenes built by the host's SceneBuilder, shipped data, the stand-in's
// player loop) with a fresh engine, fresh PlayerPrefs and a fixed random seed for every test.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Harness
{
    public const float Frame = 1f / 30f;
    static SceneBuilder builder;
    /// <summary>The game's log of the current test.</summary>
    public static System.IO.StringWriter Log;

    /// <summary>A fresh engine; prefs may be seeded before the first scene loads. Loads "Core" unless told not to.
    /// The player has passed the tutorial chain (indexTutorial 29, as its last step writes) and the two condition tutorials
    /// (their flags, as GameManager writes them) unless the prefs say otherwise.</summary>
    public static void Start(System.Action seedPrefs = null, string scene = "Core", float seconds = 3f)
    {
        Engine.Reset();
        Debug.Writer = Log = new System.IO.StringWriter();
        Random.Reseed(1);
        GameAnalyticsSDK.GameAnalytics.Events.Clear();
        if (builder == null) { builder = new SceneBuilder(); builder.Install(); }
        seedPrefs?.Invoke();
        if (PlayerPrefs.GetInt("indexTutorial", -1) < 0) PlayerPrefs.SetInt("indexTutorial", 29);
        foreach (var flag in new[] { "index_tutorial_condotion_endPatience", "index_tutorial_condotion_misDiagnosis" })
            if (PlayerPrefs.GetInt(flag, -1) < 0) PlayerPrefs.SetInt(flag, 1);
        if (scene == null) return;
        SceneManager.LoadScene(scene);
        Run(seconds);
    }

    public static void Run(float seconds) => Engine.RunFor(seconds, Frame);

    /// <summary>Taps the object at the path as a finger would; fails the test when there is nothing to tap.</summary>
    public static void Click(string path) => Assert.True(Program.Click(path), "nothing to tap at " + path);

    public static GameObject Find(string path) => SceneBuilder.Find(path);

    public static T Get<T>() where T : Object => Object.FindObjectOfType<T>();

    public static string Text(string path) => Find(path)?.GetComponent<UnityEngine.UI.Text>()?.text;

    /// <summary>Paths of the active objects whose path contains the fragment.</summary>
    public static string[] Paths(string fragment) => Object.FindObjectsOfType<Transform>()
        .Select(t => SceneBuilder.PathOf(t.gameObject)).Where(p => p.Contains(fragment)).ToArray();
}
