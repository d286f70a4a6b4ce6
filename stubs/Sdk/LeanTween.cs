// Stands in for the LeanTween tweening library (global namespace): linear tweens of scale, position,
// colour and rotation, driven each frame by a hidden runner object; each calls its onComplete at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTweenRunner runner;

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) =>
        Add(new LTDescr(gameObject, time, () =>
        {
            Vector3 from = gameObject.transform.localScale;
            return r => gameObject.transform.localScale = Vector3.Lerp(from, to, r);
        }));

    public static LTDescr move(GameObject gameObject, Vector3 to, float time) =>
        Add(new LTDescr(gameObject, time, () =>
        {
            Vector3 from = gameObject.transform.position;
            return r => gameObject.transform.position = Vector3.Lerp(from, to, r);
        }));

    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time) =>
        Add(new LTDescr(gameObject, time, () =>
        {
            float done = 0f;
            return r =>
            {
                Vector3 step = axis * (add * r - done);
                done = add * r;
                gameObject.transform.Rotate(step.x, step.y, step.z);
            };
        }));

    // Tints the object's SpriteRenderer, or else its UI graphic.
    public static LTDescr color(GameObject gameObject, Color to, float time) =>
        Add(new LTDescr(gameObject, time, () =>
        {
            var sprite = gameObject.GetComponent<SpriteRenderer>();
            var graphic = sprite == null ? gameObject.GetComponent<UnityEngine.UI.Graphic>() : null;
            Color from = sprite != null ? sprite.color : graphic != null ? graphic.color : Color.white;
            return r =>
            {
                Color c = Color.Lerp(from, to, r);
                if (sprite != null) sprite.color = c;
                else if (graphic != null) graphic.color = c;
            };
        }));

    static LTDescr Add(LTDescr tween)
    {
        if (runner == null)
        {
            var go = new GameObject();
            go.name = "LeanTween";
            UnityEngine.Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<LeanTweenRunner>();
        }
        // Tweens are kept in a plain list with no upper bound, unlike the library, which holds a
        // fixed number of tween slots (400 unless initialised otherwise) and logs an error when
        // they run out.
        tweens.Add(tween);
        return tween;
    }

    internal static void Step(float dt)
    {
        foreach (var t in tweens.ToArray())
            if (t.Advance(dt)) tweens.Remove(t);
    }
}

public class LTDescr
{
    readonly GameObject gameObject;
    readonly float time;
    readonly Func<Action<float>> begin;
    Action<float> apply;
    Action onComplete;
    float delay, passed;
    int loops = 1;

    internal LTDescr(GameObject gameObject, float time, Func<Action<float>> begin)
    {
        this.gameObject = gameObject; this.time = time; this.begin = begin;
    }

    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    // Number of runs; a negative count repeats for ever.
    public LTDescr setRepeat(int repeat) { loops = repeat; return this; }

    // Returns true when the tween is over (finished, or its object destroyed).
    internal bool Advance(float dt)
    {
        if (gameObject == null) return true;
        if (delay > 0f) { delay -= dt; if (delay > 0f) return false; dt = -delay; delay = 0f; }
        if (apply == null) apply = begin();
        passed += dt;
        float r = time <= 0f ? 1f : Mathf.Clamp01(passed / time);
        apply(r);
        if (r < 1f) return false;
        if (loops < 0 || --loops > 0) { passed = 0f; return false; }
        onComplete?.Invoke();
        return true;
    }
}

class LeanTweenRunner : MonoBehaviour
{
    void Update() => LeanTween.Step(Time.deltaTime);
}
