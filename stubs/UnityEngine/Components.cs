// Stands in for the UnityEngine components and services the game touches: Camera (plain orthographic), Screen,
// Canvas, 2D colliders and raycasts, renderers, Sprite/Texture (blank placeholders), audio, Input (set by the
// host), Application (an Android player), Debug (to a replaceable writer), QualitySettings, GUIUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Settable so the host can fix the resolution; Unity's Screen.width and height are
        /// read-only and report the actual display.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect => (float)Screen.width / Screen.height;
        /// <summary>
        /// Picks the first enabled camera whatever its tag; Unity's Camera.main returns only a
        /// camera tagged MainCamera, or null when there is none.
        /// </summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled);

        /// <summary>
        /// Camera rotation is ignored here, whereas Unity's conversion follows the camera's
        /// orientation and projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                               c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                               ((w.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, w.z - c.z);
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    // A collider is the box of its size around its transform's position (scaled, not rotated).
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        internal virtual Vector2 Size => new Vector2(1, 1);

        internal (Vector2 min, Vector2 max) Box()
        {
            Vector3 c = transform.position + (Vector3)offset, s = transform.lossyScale;
            var half = new Vector2(Math.Abs(Size.x * s.x) / 2, Math.Abs(Size.y * s.y) / 2);
            return (new Vector2(c.x - half.x, c.y - half.y), new Vector2(c.x + half.x, c.y + half.y));
        }

        public bool OverlapPoint(Vector2 point)
        {
            if (!enabled || !gameObject.activeInHierarchy) return false;
            var (min, max) = Box();
            return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size => size;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
    }

    public static class Physics2D
    {
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
        {
            var len = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            if (len == 0) return new RaycastHit2D[0];
            var d = direction / len;
            var hits = new List<RaycastHit2D>();
            foreach (var c in Object.FindObjectsOfType<Collider2D>())
            {
                if (!c.enabled) continue;
                var (min, max) = c.Box();
                float t0 = 0, t1 = float.MaxValue;
                if (!Slab(origin.x, d.x, min.x, max.x, ref t0, ref t1) || !Slab(origin.y, d.y, min.y, max.y, ref t0, ref t1)) continue;
                hits.Add(new RaycastHit2D { collider = c, distance = t0, point = origin + d * t0 });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1)
        {
            if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
            float a = (min - o) / d, b = (max - o) / d;
            t0 = Math.Max(t0, Math.Min(a, b));
            t1 = Math.Min(t1, Math.Max(a, b));
            return t0 <= t1;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }
    public class LineRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text;
    }

    // Art is missing: sprites and textures are blank placeholders with a size.
    public class Sprite : Object
    {
        public Rect rect { get; private set; } = new Rect(0, 0, 100, 100);
        public Vector2 pivot { get; private set; } = new Vector2(50, 50);

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), name = texture ? texture.name : "" };
    }

    public class Texture : Object
    {
        /// <summary>
        /// Every texture reports 100 by 100 pixels; Unity reports the texture's real dimensions.
        /// </summary>
        public int width => 100;
        public int height => 100;
    }

    public class Texture2D : Texture { }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    // Plays silently: isPlaying stays true for the clip's length (real time, by pitch) unless it loops.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, mute, playOnAwake = true;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        bool playing, paused;
        float endsAt, left;

        public bool isPlaying => playing && !paused && (loop || Time.realtimeSinceStartup < endsAt);

        public void Play()
        {
            if (clip == null) return;
            playing = true; paused = false;
            endsAt = Time.realtimeSinceStartup + clip.length / Math.Max(Math.Abs(pitch), 0.01f);
        }

        public void Stop() { playing = paused = false; }
        public void Pause() { if (!isPlaying) return; paused = true; left = endsAt - Time.realtimeSinceStartup; }
        public void UnPause() { if (!paused) return; paused = false; endsAt = Time.realtimeSinceStartup + left; }
    }

    public static class Input
    {
        static readonly HashSet<int> down = new HashSet<int>(), up = new HashSet<int>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        // Host: the pointer in screen pixels, and presses/releases that hold for the next Engine.Step only.
        public static Vector3 mousePosition { get; set; }
        public static void PressMouse(int button = 0) => down.Add(button);
        public static void ReleaseMouse(int button = 0) => up.Add(button);
        public static void PressKey(KeyCode key) => keys.Add(key);

        public static bool GetMouseButtonDown(int button) => down.Contains(button);
        public static bool GetMouseButtonUp(int button) => up.Contains(button);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        internal static void EndFrame() { down.Clear(); up.Clear(); keys.Clear(); }
        internal static void Reset() { EndFrame(); mousePosition = default; }
    }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string identifier { get; set; } = "com.DefaultCompany.Game";
        public static int targetFrameRate { get; set; } = -1;
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    // Logs go to Debug.Writer (the console when unset); warnings and errors are prefixed "WARNING: " / "ERROR: ".
    public static class Debug
    {
        public static TextWriter Writer { get; set; }
        /// <summary>
        /// Always false, unlike Unity, which reports true in the Editor and in development builds.
        /// </summary>
        public static bool isDebugBuild => false;

        static void Write(string text) => (Writer ?? Console.Out).WriteLine(text);
        public static void Log(object message) => Write(message?.ToString() ?? "Null");
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) => Write("WARNING: " + message);
        public static void LogError(object message) => Write("ERROR: " + message);
        public static void LogException(Exception exception) => Write("ERROR: " + exception);
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        /// <summary>
        /// Any name is accepted and stored, so this always returns true; Unity returns false when
        /// the mixer has no exposed parameter of that name.
        /// </summary>
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object
    {
        /// <summary>
        /// Every group builds its own mixer, while in Unity all groups of one mixer return that
        /// same AudioMixer.
        /// </summary>
        public AudioMixer audioMixer { get; } = new AudioMixer();
    }
}

namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour
    {
        public int sortingOrder;
    }
}
