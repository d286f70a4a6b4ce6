// Stands in for Unity's player loop, Time, coroutines (Coroutine, WaitForSeconds, ...) and MonoBehaviour.Invoke.
// The host drives it: Engine.Step(dt) runs one frame, Engine.RunFor(seconds, dt) many, Engine.Reset() clears all.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour mb, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static float fixedAccumulator;

        // One frame: Start, FixedUpdate (per fixedDeltaTime of scaled time), Update, Invoke, coroutines,
        // animation events, LateUpdate, WaitForEndOfFrame, then the scene loads asked for during the frame.
        public static void Step(float dt)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            // Real time here advances by the dt given to Step, not by the wall clock as in Unity,
            // so WaitForSecondsRealtime counts that same simulated time.
            Time.realtimeSinceStartup += dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var a in Take(nextFrame)) Guard(a);
            RunStarts();
            fixedAccumulator += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            while (Time.fixedDeltaTime > 0 && fixedAccumulator >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                // Only deltaTime takes the fixed step. Time.time keeps the frame's value through
                // FixedUpdate, unlike Unity, where Time.time read in FixedUpdate gives the fixed
                // time.
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
            }
            Time.deltaTime = frameDelta;
            RunStarts();
            Broadcast("Update");
            foreach (var inv in invokes.Where(i => i.due <= Time.time).ToArray())
            {
                invokes.Remove(inv);
                if (inv.mb) Send(inv.mb, inv.method);
            }
            foreach (var co in coroutines.ToArray()) if (!co.done && co.Ready(false)) Advance(co);
            Animator.DeliverEvents();
            Broadcast("LateUpdate");
            foreach (var co in coroutines.ToArray()) if (!co.done && co.Ready(true)) Advance(co);
            coroutines.RemoveAll(c => c.done);
            Input.EndFrame();
            SceneManagement.SceneManager.LoadPending();
        }

        public static void RunFor(float seconds, float dt = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-6f; t += dt) Step(dt);
        }

        // Forgets every object (no messages sent), coroutine, pending load, cached asset and pref; time starts again.
        // The scene registry, the animation-event table and the data folder stay.
        public static void Reset()
        {
            foreach (var go in GameObject.all.ToArray()) go.Kill();
            GameObject.all.Clear();
            MonoBehaviour.live.Clear();
            coroutines.Clear(); invokes.Clear(); nextFrame.Clear();
            fixedAccumulator = 0; holding = 0;
            Time.Reset();
            Input.Reset();
            Animator.ResetQueue();
            SceneManagement.SceneManager.Reset();
            Resources.ClearCache();
            PlayerPrefs.FilePath = null;
            EventSystems.EventSystem.PointerOverUI = false;
            AndroidJavaClass.BazaarPurchaseData = null;
        }

        // Runs build with Awake/OnEnable held back (as a scene's fields are all set before any Awake), then sends them.
        public static void Build(Action build)
        {
            holding++;
            try { build(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { holding--; }
            if (holding == 0) foreach (var go in GameObject.all.ToArray()) if (go.transform.parent == null && !go.destroyed) go.Sync();
        }
        internal static int holding;

        // Makes a prefab: a GameObject outside any scene, never awake, only copied by Instantiate.
        public static GameObject NewPrefab(string name) => new GameObject(name) { asset = true, scene = null };

        internal static void Post(Action a) => nextFrame.Add(a);

        static T[] Take<T>(List<T> list) { var a = list.ToArray(); list.Clear(); return a; }

        static void RunStarts()
        {
            foreach (var mb in MonoBehaviour.live.ToArray())
                if (mb.on && !mb.started && !mb.destroyed) { mb.started = true; Send(mb, "Start"); }
        }

        static void Broadcast(string message)
        {
            foreach (var mb in MonoBehaviour.live.ToArray())
                if (mb.on && mb.started && !mb.destroyed) Send(mb, message);
        }

        static void Guard(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.ContainsGenericParameters)
                    .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = m;
        }

        // Calls a lifecycle message or SendMessage-style method by name (any access); an exception is logged, not thrown.
        internal static bool Send(Object target, string name, object arg = null)
        {
            var m = FindMethod(target.GetType(), name);
            if (m == null) return false;
            var ps = m.GetParameters();
            try { m.Invoke(target, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        // Unity's SendMessage: every MonoBehaviour on the object with that method gets it.
        internal static bool SendMessage(GameObject go, string name, object arg = null)
        {
            bool any = false;
            foreach (var c in go.comps.ToArray()) if (c is MonoBehaviour mb && !mb.destroyed) any |= Send(mb, name, arg);
            return any;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine();
            co.stack.Push(routine);
            (owner.routines ??= new List<Coroutine>()).RemoveAll(c => c.done);
            owner.routines.Add(co);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (co.done) return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.Wait(y);
                return;
            }
        }

        internal static void Invoke(MonoBehaviour mb, string method, float time) => invokes.Add((mb, method, Time.time + time));
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        internal static void Reset()
        {
            deltaTime = time = unscaledDeltaTime = realtimeSinceStartup = 0;
            timeScale = 1f; fixedDeltaTime = 0.02f; frameCount = 0;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object waitingOn;
        int frame;
        float until;

        internal void Wait(object y)
        {
            waitingOn = y;
            frame = Time.frameCount;
            if (y is WaitForSeconds w) until = Time.time + w.seconds;
            else if (y is WaitForSecondsRealtime r) until = Time.realtimeSinceStartup + r.seconds;
        }

        internal bool Ready(bool endOfFrame)
        {
            if (waitingOn is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (waitingOn is Coroutine c) return c.done;
            if (Time.frameCount <= frame) return false;
            if (waitingOn is WaitForSeconds) return Time.time >= until;
            if (waitingOn is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= until;
            return true;
        }
    }
}
