// The start of the game: does the engine's part and no more. It builds the scenes (SceneBuilder), loads "Core",
// runs the player loop and reads typed lines from stdin:
//   click PATH     taps the Clickable_Ui, Clickable or Button at that object path as a finger would
//   press PATH     the finger goes down on it and stays (a hold: press, wait, release)
//   release        the finger lifts: up and click on what it pressed
//   wait SECONDS   runs the loop
//   where PATH     prints where that object is (its position in the world or on the screen) and the picture it shows
//   show [PREFIX]  prints the active objects that carry a text, can be tapped or play a sound (silenced: its mixer
//                  group is at -80 dB), with their texts
// End of input quits. PlayerPrefs live in prefs.json beside the program, so a second start continues the first.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const float Frame = 1f / 30f;

    public static void Main(string[] args)
    {
        Debug.Writer = Console.Out;
        PlayerPrefs.FilePath = Path.Combine(AppContext.BaseDirectory, "prefs.json");
        // SEED=N fixes the cars' draws, so that a typed session can be played again as it was
        if (int.TryParse(Environment.GetEnvironmentVariable("SEED"), out var seed)) UnityEngine.Random.Reseed(seed);
        new SceneBuilder().Install();
        SceneManager.sceneLoaded += (s, mode) => Console.WriteLine("== scene " + s.name + " loaded" + (mode == LoadSceneMode.Additive ? " (additive)" : ""));
        SceneManager.LoadScene("Core");
        Engine.RunFor(2f, Frame);
        // Nothing in the game calls Rate.Show: the scene asks for the rating once per launch.
        foreach (var rate in SceneBuilder.InScene(SceneBuilder.Find("Core"), typeof(Dalsaza.Controller.Rate.Rate))) ((Dalsaza.Controller.Rate.Rate)rate).Show();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            int sp = line.IndexOf(' ');
            string cmd = sp < 0 ? line : line.Substring(0, sp), arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            switch (cmd)
            {
                case "click": Click(arg); break;
                case "press": Press(arg); break;
                case "release": Release(); break;
                case "wait":
                    if (float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var s)) Engine.RunFor(s, Frame);
                    else Console.WriteLine("wait SECONDS");
                    break;
                case "show": Show(arg); break;
                case "where":
                    var at = SceneBuilder.Find(arg);
                    var picture = at?.GetComponent<Image>()?.sprite ?? at?.GetComponent<SpriteRenderer>()?.sprite;
                    Console.WriteLine(at == null ? "no active object at " + arg : "  " + arg + " at " + at.transform.position + (picture ? " [picture " + picture.name + "]" : ""));
                    break;
                default: Console.WriteLine("commands: click PATH, press PATH, release, wait SECONDS, where PATH, show [PREFIX]"); break;
            }
        }
    }

    /// <summary>Down, one frame, up, one frame, click, one frame: what a finger does. The touch goes to that object (as the
    /// EventSystem or ClickManager would deliver it; the world has no layout, so objects overlap) and the pointer is
    /// down and up over it for code that watches the touch itself (a page that closes on any tap).</summary>
    public static bool Click(string path)
    {
        if (!Press(path)) return false;
        Engine.Step(Frame);
        Release();
        return true;
    }

    static GameObject pressed;

    /// <summary>The finger goes down on the object at the path and stays there (a hold) until Release.</summary>
    public static bool Press(string path)
    {
        var go = SceneBuilder.Find(path);
        if (go == null) { Console.WriteLine("no active object at " + path); return false; }
        if (go.GetComponent<Clickable_Ui>() == null && go.GetComponent<Clickable>() == null && go.GetComponent<Button>() == null) { Console.WriteLine("nothing to tap at " + path); return false; }
        var cam = Camera.main;
        Input.mousePosition = cam != null ? cam.WorldToScreenPoint(go.transform.position) : Vector3.zero;
        UnityEngine.EventSystems.EventSystem.PointerOverUI = true;
        Input.PressMouse(0);
        pressed = go;
        Deliver(() => go.GetComponent<Clickable_Ui>()?.OnClickDown());
        Deliver(() => go.GetComponent<Clickable>()?.OnClickDown());
        return true;
    }

    /// <summary>The finger lifts from what it pressed: up and click on it.</summary>
    public static void Release()
    {
        var go = pressed;
        pressed = null;
        if (go == null) { Console.WriteLine("nothing is pressed"); return; }
        // the release is seen in its own frame, as the EventSystem sends it after the frame's Updates: a page that
        // the tap opens gets its first Update in the next frame, when that release is over
        Input.ReleaseMouse(0);
        Engine.Step(Frame);
        if (go)
        {
            Deliver(() => go.GetComponent<Clickable_Ui>()?.OnClickUp());
            Deliver(() => go.GetComponent<Clickable_Ui>()?.OnClick());
            Deliver(() => go.GetComponent<Clickable>()?.OnClickUp());
            Deliver(() => go.GetComponent<Button>()?.onClick.Invoke());
        }
        Engine.Step(Frame);
        UnityEngine.EventSystems.EventSystem.PointerOverUI = false;
    }

    // The engine logs an exception thrown by an event handler and goes on.
    static void Deliver(Action a)
    {
        try { a(); } catch (Exception e) { Debug.LogException(e); }
    }

    public static void Show(string prefix)
    {
        var sources = UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying && !a.mute).ToLookup(a => a.gameObject);
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            var go = t.gameObject;
            bool tap = go.GetComponent<Clickable_Ui>() != null || go.GetComponent<Clickable>() != null || go.GetComponent<Button>() != null;
            string text = Text(go), plays = string.Join(", ", sources[go].Select(Sound));
            if (!tap && string.IsNullOrEmpty(text) && plays.Length == 0) continue;
            string path = SceneBuilder.PathOf(go);
            if (prefix.Length > 0 && !path.StartsWith(prefix)) continue;
            Console.WriteLine("  " + path + (tap ? " [tap]" : "") + (string.IsNullOrEmpty(text) ? "" : " \"" + text.Replace("\n", "\\n") + "\"")
                + (plays.Length == 0 ? "" : (sources[go].All(Silenced) ? " [silenced " : " [plays ") + plays + "]"));
        }
    }

    /// <summary>What a playing source plays: the SoundController's id of its clip (category * 1000 + item), else the clip's name.</summary>
    static string Sound(AudioSource source)
    {
        var players = Dalsaza.Client.Sound.SoundController.Instance?.players ?? new Dalsaza.Client.Sound.SoundController.AudioPlayer[0];
        for (int c = 0; c < players.Length; c++)
            for (int i = 0; i < players[c].category.sounds.Length; i++)
                if (players[c].category.sounds[i].clips.Contains(source.clip)) return (c * 1000 + i).ToString();
        return source.clip.name;
    }

    /// <summary>A source whose mixer group the settings have put at -80 dB: it plays but is not heard.</summary>
    static bool Silenced(AudioSource source) => source.outputAudioMixerGroup != null
        && source.outputAudioMixerGroup.audioMixer.GetFloat(source.outputAudioMixerGroup.name, out var db) && db <= -80;

    /// <summary>The text the object shows (a UI Text, an RTL text, or a TextMesh).</summary>
    static string Text(GameObject go)
    {
        var text = go.GetComponent<Text>();
        if (text != null) return text.text;
        var mesh = go.GetComponent<TextMesh>();
        if (mesh != null) return mesh.text;
        return null;
    }
}
