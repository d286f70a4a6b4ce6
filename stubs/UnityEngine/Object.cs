// Stands in for UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour and ScriptableObject:
// fake null after Destroy, the GameObject hierarchy, activation and the lifecycle messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => _name;
        internal virtual void SetName(string value) => _name = value;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        internal static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !Dead(o);
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && Dead(this);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The object is destroyed at once, and OnDisable and OnDestroy are sent during this call.
        /// Unity instead defers destruction to the end of the current frame, so here the object
        /// already reads as null on the very next line.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (Dead(obj)) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else if (obj is Component c) c.DestroyComponent();
            else obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (Dead(go)) return;
            if (go.transform.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            go.SetScene(SceneManagement.SceneManager.DontDestroyScene);
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var go in GameObject.all.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if ((object)go is T g) found.Add(g);
                foreach (var c in go.comps) if (!c.destroyed && (object)c is T t) found.Add(t);
            }
            return found.ToArray();
        }

        // Clones the whole GameObject of original; references into the original hierarchy are remapped into the clone.
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject src = original is Component oc ? oc.gameObject : original as GameObject;
            // Only a GameObject or a Component can be cloned here. A ScriptableObject original
            // throws, unlike Unity, which copies it.
            if (Dead(src)) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            GameObject clone = GameObject.CloneTree(src, map);
            clone.name = src.name + "(Clone)";
            foreach (var kv in map.ToArray())
                if (kv.Key is Component c && !(c is Transform)) Serialization.CopyFields(c, kv.Value, map, 0);
            clone.transform.SetParent(parent, false);
            clone.Sync();
            return (T)map[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> comps = new List<Component>();
        internal string scene;
        internal bool asset;
        bool _active = true;
        Transform _t;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            scene = SceneManagement.SceneManager.SceneForNewObjects;
            all.Add(this);
            _t = new Transform { go = this };
            comps.Add(_t);
        }

        public Transform transform => _t;
        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && !destroyed && (_t.parent == null ? !asset : _t.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_active == value || destroyed) return;
            _active = value;
            Sync();
        }

        // Brings every MonoBehaviour of this tree in line with its active/enabled state (Awake, OnEnable, OnDisable);
        // an Animator on an inactive object goes back to its parameters' defaults, as the engine's does on disable.
        internal void Sync()
        {
            foreach (var c in comps.ToArray()) if (c is MonoBehaviour mb) mb.Sync(); else if (c is Animator a && !activeInHierarchy) a.ResetParameters();
            foreach (var ch in _t.children.ToArray()) ch.gameObject.Sync();
        }

        internal void SetScene(string s)
        {
            scene = s;
            foreach (var ch in _t.children) ch.gameObject.SetScene(s);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = AddRaw(type);
            if (c is MonoBehaviour mb) mb.Sync();
            return c;
        }

        internal Component AddRaw(Type type, bool require = true)
        {
            if (require)
                foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                    if (r.m_Type0 != null && GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            if (type == typeof(RectTransform) || type == typeof(Canvas) || typeof(UI.Graphic).IsAssignableFrom(type) || typeof(UI.Button).IsAssignableFrom(type))
                UseRectTransform();
            if (typeof(Transform).IsAssignableFrom(type)) return _t;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            if (c is MonoBehaviour m) MonoBehaviour.live.Add(m);
            return c;
        }

        void UseRectTransform()
        {
            if (_t is RectTransform) return;
            var r = new RectTransform { go = this };
            r.CopyFrom(_t);
            r.parentT = _t.parentT;
            if (r.parentT != null) r.parentT.children[r.parentT.children.IndexOf(_t)] = r;
            r.children = _t.children;
            foreach (var ch in r.children) ch.parentT = r;
            _t.destroyed = true;
            comps[0] = _t = r;
        }

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (!c.destroyed && (object)c is T t) return t;
            return default;
        }

        public Component GetComponent(Type type) => comps.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public Component[] GetComponents(Type type) => comps.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();

        // Finds an active object by name, or by path from a root ("Root/Child").
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.Trim('/').Split('/');
                foreach (var root in all.ToArray())
                {
                    if (root._t.parent != null || root.name != parts[0]) continue;
                    Transform t = root._t;
                    for (int i = 1; i < parts.Length && t != null; i++) t = t.children.FirstOrDefault(ch => ch.name == parts[i]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        internal static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { _active = src._active };
            map[src] = go;
            if (src._t is RectTransform) go.UseRectTransform();
            go._t.CopyFrom(src._t);
            map[src._t] = go._t;
            foreach (var c in src.comps)
            {
                if (c is Transform || c.destroyed) continue;
                var n = go.AddRaw(c.GetType(), false);
                if (c is Behaviour b) ((Behaviour)n).enabledField = b.enabledField;
                map[c] = n;
            }
            foreach (var ch in src._t.children)
            {
                var cc = CloneTree(ch.gameObject, map);
                cc._t.parentT = go._t;
                go._t.children.Add(cc._t);
            }
            return go;
        }

        internal void DestroyTree()
        {
            var gos = new List<GameObject>();
            Collect(gos);
            foreach (var g in gos)
                foreach (var c in g.comps.ToArray())
                    if (c is MonoBehaviour mb && mb.on) { mb.on = false; Engine.Send(mb, "OnDisable"); }
            foreach (var g in gos)
                foreach (var c in g.comps.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) { mb.awoken = false; Engine.Send(mb, "OnDestroy"); }
            foreach (var g in gos) g.Kill();
            _t.parentT?.children.RemoveAll(x => ReferenceEquals(x, _t));
            _t.parentT = null;
            MonoBehaviour.live.RemoveAll(m => m.destroyed);
        }

        void Collect(List<GameObject> into)
        {
            into.Add(this);
            foreach (var ch in _t.children) ch.gameObject.Collect(into);
        }

        internal void Kill()
        {
            destroyed = true;
            foreach (var c in comps) { c.destroyed = true; (c as MonoBehaviour)?.StopAll(); }
            all.RemoveAll(x => ReferenceEquals(x, this));
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public T GetComponent<T>() => go.GetComponent<T>();
        internal override string GetName() => go.name;
        internal override void SetName(string value) => go.name = value;

        internal virtual void DestroyComponent()
        {
            destroyed = true;
            go.comps.RemoveAll(x => ReferenceEquals(x, this));
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        public bool enabled
        {
            get => enabledField;
            set { if (enabledField == value) return; enabledField = value; (this as MonoBehaviour)?.Sync(); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal static List<MonoBehaviour> live = new List<MonoBehaviour>();
        internal bool awoken, on, started;
        internal List<Coroutine> routines;

        internal void Sync()
        {
            if (destroyed || Engine.holding > 0) return;
            bool act = go.activeInHierarchy;
            if (act && !awoken)
            {
                awoken = true;
                Engine.Send(this, "Awake");
                if (destroyed) return;
                act = go.activeInHierarchy;
            }
            bool want = act && enabledField;
            if (want && !on) { on = true; Engine.Send(this, "OnEnable"); }
            else if (!want && on) { on = false; Engine.Send(this, "OnDisable"); }
            if (!act) StopAll();
        }

        internal void StopAll()
        {
            if (routines == null) return;
            foreach (var r in routines) r.done = true;
            routines.Clear();
        }

        internal override void DestroyComponent()
        {
            if (on) { on = false; Engine.Send(this, "OnDisable"); }
            if (awoken) { awoken = false; Engine.Send(this, "OnDestroy"); }
            StopAll();
            base.DestroyComponent();
            live.RemoveAll(x => ReferenceEquals(x, this));
        }

        public static void print(object message) => Debug.Log(message);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopAllCoroutines() => StopAll();
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
    }

    public class ScriptableObject : Object { }
}
