// The engine's part of the start: there are no scene files, so each scene is built from its root class as a
// fully wired scene would hold it (design.md, "The start"). Every serialized field (public or [SerializeField],
// of the class and its bases) gets a value by a few generic rules; scenes.json says more where the rules can't
// (list sizes, values, prefab contents, which data file a field holds). Tests use this class as the host does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public class SceneBuilder
{
    /// <summary>Scene name -> root class.</summary>
    public static readonly Dictionary<string, string> RootClass = new Dictionary<string, string>
    {
        ["Core"] = "Core", ["Menu"] = "Menu", ["GamePlay"] = "GameManager",
    };

    readonly JObject data;
    readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
    readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
    readonly JsonSerializer json;
    HashSet<Type> nesting = new HashSet<Type>(); // the [Serializable] classes being wired in the current component

    class Scope
    {
        public string scene;
        public GameObject root;
        public bool prefab;
        public readonly Dictionary<Type, Component> shared = new Dictionary<Type, Component>();
        public readonly List<Action> later = new List<Action>(); // links into the scene, set once it is all built
    }

    /// <param name="sceneDataFile">scenes.json; default: the one beside the host.</param>
    public SceneBuilder(string sceneDataFile = null)
    {
        data = JObject.Parse(File.ReadAllText(sceneDataFile ?? Path.Combine(AppContext.BaseDirectory, "scenes.json")));
        var all = new[] { typeof(Core).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes()).ToList();
        foreach (var t in all.Where(t => !t.IsNested).Concat(all.Where(t => t.IsNested)))
        {
            types.TryAdd(t.Name, t);
            types[(t.FullName ?? t.Name).Replace('+', '.')] = t;
        }
        json = JsonSerializer.Create(new JsonSerializerSettings { Converters = { new AssetConverter(this) } });
        foreach (var c in Enum.GetNames(typeof(CityType))) RootClass[c] = "City";
    }

    /// <summary>A game or engine type by its name ("Core", "MidaLia.Time", "UnityEngine.Camera").</summary>
    public Type FindType(string name) => types.TryGetValue(name, out var t) ? t : null;

    /// <summary>Everything the engine does once before the first scene: animation events,
    /// prefab resolution for data files, the scene builders.</summary>
    public void Install()
    {
        foreach (var p in (JObject)data["events"]) Animator.Events[p.Key] = (string)p.Value;
        Resources.ResolveObject = (name, type) => Prefab(name, type);
        foreach (var scene in RootClass.Keys.ToList()) SceneManager.Register(scene, s => Build(s.name));
    }

    /// <summary>Builds the named scene's objects (called by SceneManager inside a load).</summary>
    public GameObject Build(string sceneName)
    {
        var scope = new Scope { scene = sceneName };
        JObject sceneData = SceneData(sceneName);
        // "awakeFirst": classes the root's OnEnable reads through X.Instance (the project's script execution order runs
        // them first): their own roots, made before the scene's, so the engine sends them Awake before the root's
        var first = (sceneData?["awakeFirst"] as JArray ?? new JArray()).Select(e => FindType((string)e) ?? throw new Exception("scenes.json: no type " + e))
            .Where(t => !Live(t, scope)).Select(t => (t, go: new GameObject(t.Name))).ToList();
        var root = scope.root = new GameObject(sceneName);
        var rootType = FindType(RootClass[sceneName]);
        var main = root.AddComponent(rootType);
        scope.shared[rootType] = main;
        foreach (var (t, go) in first) { Object.DontDestroyOnLoad(go); scope.shared[t] = AddWired(go, t, scope, 0); }
        Wire(main, root, scope, "", 0);
        if (sceneData?["extras"] is JArray extras)
            foreach (var e in extras)
            {
                // "under": "Class": placed inside the scene's object of that class (a page's own tutorial), else at the root
                if (e is JObject o) { Obj(o, typeof(GameObject), (string)o["name"], o["under"] == null ? root : InScene(root, FindType((string)o["under"])).First().gameObject, scope, 0, true); continue; }
                var t = FindType((string)e) ?? throw new Exception("scenes.json: no type " + e);
                if (!Live(t, scope)) Shared(t, scope);
            }
        foreach (var a in scope.later) a();
        Buttons(scope);
        return root;
    }

    JObject SceneData(string scene) => data["scenes"]?[scene] as JObject;

    // ---------------------------------------------------------------------------------------------- fields

    static string Key(Type t) => t.DeclaringType != null ? Key(t.DeclaringType) + "." + t.Name : t.Name;

    JToken Spec(Type type, string field, Scope scope, out bool found)
    {
        var sceneFields = SceneData(scope.scene)?["fields"] as JObject;
        var fields = data["fields"] as JObject ?? new JObject();
        for (var t = type; t != null && t != typeof(object); t = t.BaseType)
        {
            string key = Key(t) + "." + field;
            if (sceneFields != null && sceneFields.TryGetValue(key, out var s)) { found = true; return s; }
            if (fields.TryGetValue(key, out var g)) { found = true; return g; }
        }
        found = false;
        return null;
    }

    void Wire(object target, GameObject owner, Scope scope, string prefix, int depth)
    {
        if (depth > 30) return;
        var done = new HashSet<FieldInfo>();
        foreach (var f in Serialization.Fields(target.GetType())) WireField(target, f, done, owner, scope, prefix, depth);
    }

    void WireField(object target, FieldInfo f, HashSet<FieldInfo> done, GameObject owner, Scope scope, string prefix, int depth)
    {
        if (!done.Add(f)) return;
        var spec = Spec(target.GetType(), f.Name, scope, out bool found);
        object value = f.GetValue(target);
        if (found && spec is JObject so && so["sameAs"] != null)
        {
            // the other field is wired first, whatever their order; "field.sub" goes on into what it holds
            var path = ((string)so["sameAs"]).Split('.');
            var other = Serialization.Fields(target.GetType()).First(x => x.Name == path[0]);
            WireField(target, other, done, owner, scope, prefix, depth);
            value = SameObject(path.Skip(1).Aggregate(other.GetValue(target), (v, n) => v == null ? null : Serialization.Fields(v.GetType()).First(x => x.Name == n).GetValue(v)),
                f.FieldType, scope, depth);
            if (so["fields"] is JObject values && value is Component c) Values(values, c, scope, depth);
        }
        else if (found && IsLater(spec) && spec is JObject lo)
        {
            scope.later.Add(() => f.SetValue(target, Later(lo, f.FieldType, prefix + f.Name, scope, depth)));
            return;
        }
        else if (found) value = FromSpec(spec, f.FieldType, prefix + f.Name, owner, scope, depth);
        else value = Default(value, f.FieldType, prefix + f.Name, owner, scope, depth);
        f.SetValue(target, value);
    }

    /// <summary>A spec that names something elsewhere in the scene: set by Later once the scene is built.</summary>
    static bool IsLater(JToken spec) => spec is JObject o && (o["link"] != null || o["under"] != null);

    /// <summary>{"link": "Class.field"}: what that field of the scene's Class ("Class[1].field": its second one) holds (its first element for a single
    /// field, the object it sits on or that object's component of the field's type); {"under": "Class"}: a new object under the scene's Class (a page's own button). Null without one.</summary>
    object Later(JObject o, Type type, string name, Scope scope, int depth)
    {
        string at = (string)(o["link"] ?? o["under"]);
        int dot = o["link"] != null ? at.LastIndexOf('.') : at.Length;
        string holderType = at.Substring(0, dot);
        int open = holderType.IndexOf('[');
        int nth = open < 0 ? 0 : int.Parse(holderType.Substring(open + 1).TrimEnd(']'));
        var holder = InScene(scope.root, FindType(open < 0 ? holderType : holderType.Substring(0, open))).ElementAtOrDefault(nth);
        if (holder == null) return null;
        if (o["under"] != null) return Default(null, type, name, holder.gameObject, scope, depth);
        var value = Serialization.Fields(holder.GetType()).First(x => x.Name == at.Substring(dot + 1)).GetValue(holder);
        if (value is IList l && !type.IsInstanceOfType(value)) value = l.Count > 0 ? l[0] : null;
        // the object that part sits on (a step's hand on a button; the black page's frame around it)
        var go = (value as Component)?.gameObject ?? value as GameObject;
        if (go == null || type.IsInstanceOfType(value)) return value;
        return type == typeof(GameObject) ? go : go.GetComponent(type) ?? go.AddComponent(type);
    }

    /// <summary>{"sameAs": "field", "fields": {..}}: the object another field of the same target holds (one object, several
    /// components: an Image that is also the face part's ComponentOfFace; a walker that is its own AIBase).</summary>
    object SameObject(object other, Type type, Scope scope, int depth)
    {
        if (type.IsInstanceOfType(other)) return other;
        var go = other as GameObject ?? (other as Component)?.gameObject;
        if (go == null) return null;
        if (type == typeof(GameObject)) return go;
        if (typeof(Transform).IsAssignableFrom(type)) return go.AddComponent(type);
        return go.GetComponent(type) ?? AddWired(go, type, scope, depth);
    }

    object Default(object value, Type type, string name, GameObject owner, Scope scope, int depth)
    {
        if (type == typeof(string)) return value ?? "";
        if (type == typeof(GameObject)) return value ?? Child(owner, name);
        if (typeof(Transform).IsAssignableFrom(type)) return value ?? Child(owner, name).AddComponent(type);
        if (typeof(Component).IsAssignableFrom(type)) return value ?? Resolve(type, name, owner, scope, depth);
        if (typeof(ScriptableObject).IsAssignableFrom(type)) return value ?? Asset(DefaultAsset(type), type);
        if (typeof(Object).IsAssignableFrom(type)) return value ?? Placeholder(type, name);
        if (type.IsArray)
        {
            var a = (Array)value ?? Array.CreateInstance(type.GetElementType(), 0);
            for (int i = 0; i < a.Length; i++) a.SetValue(Default(a.GetValue(i), type.GetElementType(), name + "_" + i, owner, scope, depth + 1), i);
            return a;
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            var l = (IList)value ?? (IList)Activator.CreateInstance(type);
            var et = type.GetGenericArguments()[0];
            for (int i = 0; i < l.Count; i++) l[i] = Default(l[i], et, name + "_" + i, owner, scope, depth + 1);
            return l;
        }
        if (type.IsPrimitive || type.IsEnum || type.Namespace == "UnityEngine") return value;
        // a [Serializable] class or struct: created as the engine does, its own fields wired in turn;
        // one already being wired further up in the same component (a class inside itself) is a cycle: left as is
        if (!nesting.Add(type)) return value;
        value ??= type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
            ? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        try { Wire(value, owner, scope, name + ".", depth + 1); }
        finally { nesting.Remove(type); }
        return value;
    }

    object FromSpec(JToken spec, Type type, string name, GameObject owner, Scope scope, int depth)
    {
        if (spec == null || spec.Type == JTokenType.Null) return null;
        bool list = type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        var et = type.IsArray ? type.GetElementType() : list ? type.GetGenericArguments()[0] : null;
        if (list && (typeof(Object).IsAssignableFrom(et)) && !typeof(ScriptableObject).IsAssignableFrom(et))
        {
            // a number: that many new objects; an array: one spec per element
            var specs = spec.Type == JTokenType.Integer ? Enumerable.Repeat<JToken>(new JObject(), (int)spec).ToList() : ((JArray)spec).ToList();
            // an element {"link"|"under": ..} is set once the scene is built, as a field's is
            var made = (IList)MakeList(type, et, specs.Select((s, i) => IsLater(s) ? null : Obj(s, et, name + "_" + i, owner, scope, depth, true)).ToList());
            for (int i = 0; i < specs.Count; i++)
                if (IsLater(specs[i])) { int at = i; scope.later.Add(() => made[at] = Later((JObject)specs[at], et, name + "_" + at, scope, depth)); }
            return made;
        }
        if (!list && (et == null) && (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
            return Obj(spec, type, name, owner, scope, depth, false);
        if (list && !typeof(Object).IsAssignableFrom(et) && et.IsClass && et != typeof(string))
        {
            var items = ((JArray)spec).Select((s, i) =>
            {
                var v = s.ToObject(et, json);
                // an object spec inside an element: {"item": {"fields": {..}}}
                if (s is JObject so)
                    foreach (var f in Serialization.Fields(et))
                        if (so[f.Name] is JObject os && (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)))
                            f.SetValue(v, Obj(os, f.FieldType, name + i + "." + f.Name, owner, scope, depth + 1, true));
                return Default(v, et, name + i, owner, scope, depth + 1);
            }).ToList();
            return MakeList(type, et, items);
        }
        var value = spec.ToObject(type, json);
        return Default(value, type, name, owner, scope, depth);
    }

    static object MakeList(Type type, Type et, List<object> items)
    {
        if (type.IsArray)
        {
            var a = Array.CreateInstance(et, items.Count);
            for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
            return a;
        }
        var l = (IList)Activator.CreateInstance(type);
        foreach (var x in items) l.Add(x);
        return l;
    }

    /// <summary>An object spec: {} (the rule's default), "self" (the owner object), "parent", a prefab name, or
    /// {"name", "prefab", "add": [types], "pos": [x,y,z], "active": false, "atRoot": bool, "self": bool, "in": "field", "fields": {..}}.</summary>
    object Obj(JToken spec, Type type, string name, GameObject owner, Scope scope, int depth, bool element)
    {
        if (spec.Type == JTokenType.String)
        {
            string s = (string)spec;
            if (s == "self") return type == typeof(GameObject) ? owner : owner.GetComponent(type) ?? AddWired(owner, type, scope, depth);
            // "parent": the owner's own parent (where the guards go back to)
            if (s == "parent") return type == typeof(GameObject) ? owner.transform.parent.gameObject : owner.transform.parent.gameObject.GetComponent(type);
            return Prefab(s, type);
        }
        var o = (JObject)spec;
        if (o["in"] != null)
        {
            // "in": "field": made as the rest says, then, once the scene is built, moved inside what that field of the owner's
            // component holds ("Class.field": of the scene's Class): a page's part inside the page that the code shows and hides
            var rest = (JObject)o.DeepClone();
            rest.Remove("in");
            var made = Obj(rest, type, name, owner, scope, depth, element);
            scope.later.Add(() => Into(made, (string)o["in"], owner, scope, depth));
            return made;
        }
        if (o["prefab"] != null) return Prefab((string)o["prefab"], type);
        if (!element && o["name"] == null && o["add"] == null && o["pos"] == null && o["active"] == null && o["fields"] == null && o["atRoot"] == null && o["self"] == null)
            return Default(null, type, name, owner, scope, depth);
        // "add" may name a subclass of the field's type (a Tutorial_01 in a list of Tutorial): that one is the value
        var sub = typeof(Component).IsAssignableFrom(type) && o["add"] is JArray types
            ? types.Select(a => FindType((string)a)).FirstOrDefault(t => t != null && t != type && type.IsAssignableFrom(t)) : null;
        // "atRoot": under the scene's root, not the owner (a walker's target must not move with the walker)
        // "self": the owner itself, with values of its own (a point that is its own tap target)
        var go = (o["self"]?.Value<bool>() ?? false) ? owner : Child((o["atRoot"]?.Value<bool>() ?? false) ? scope.root : owner, (string)o["name"] ?? sub?.Name ?? name);
        object result = type == typeof(GameObject) ? go
            : typeof(Transform).IsAssignableFrom(type) ? go.AddComponent(type)
            : sub != null ? null : AddWired(go, type, scope, depth);
        Decorate(go, o, scope, depth);
        if (sub != null) result = go.GetComponent(sub);
        // per-object values: {"fields": {"name": ..}} on the object's component
        var comp = result as Component ?? (o["add"] is JArray first ? go.GetComponent(FindType((string)first[0])) : null);
        if (o["fields"] is JObject values && comp != null) Values(values, comp, scope, depth);
        return result;
    }

    void Into(object made, string into, GameObject owner, Scope scope, int depth)
    {
        var holder = into.Contains('.') ? Later(new JObject { ["link"] = into }, typeof(GameObject), into, scope, depth)
            : owner.GetComponents(typeof(Component)).Select(c => Serialization.Fields(c.GetType()).FirstOrDefault(x => x.Name == into)?.GetValue(c)).First(v => v != null);
        var go = made as GameObject ?? ((Component)made).gameObject;
        go.transform.SetParent((holder as GameObject ?? ((Component)holder).gameObject).transform, false);
    }

    void Values(JObject values, Component comp, Scope scope, int depth)
    {
        foreach (var v in values)
        {
            var f = Serialization.Fields(comp.GetType()).FirstOrDefault(x => x.Name == v.Key) ?? throw new Exception("scenes.json: no field " + v.Key);
            if (IsLater(v.Value) && v.Value is JObject lo) scope.later.Add(() => f.SetValue(comp, Later(lo, f.FieldType, f.Name, scope, depth)));
            else f.SetValue(comp, FromSpec(v.Value, f.FieldType, f.Name, comp.gameObject, scope, depth));
        }
    }

    void Decorate(GameObject go, JObject o, Scope scope, int depth)
    {
        if (o["add"] is JArray add)
            foreach (var a in add)
            {
                var t = FindType((string)a) ?? throw new Exception("scenes.json: no type " + a);
                if (go.GetComponent(t) == null) AddWired(go, t, scope, depth);
            }
        if (o["pos"] is JArray p) go.transform.localPosition = new Vector3((float)p[0], (float)p[1], p.Count > 2 ? (float)p[2] : 0);
        if (o["active"] != null && !(bool)o["active"]) go.SetActive(false);
    }

    GameObject Child(GameObject owner, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(owner.transform, false);
        return go;
    }

    Component AddWired(GameObject go, Type type, Scope scope, int depth)
    {
        if (type.IsAbstract) return null;
        var c = go.AddComponent(type);
        if (IsShared(type) && !scope.shared.ContainsKey(type)) scope.shared[type] = c;
        // engine components keep their own defaults; the game's own ones are wired
        var outer = nesting;
        nesting = new HashSet<Type>();
        try { if (type.Assembly == typeof(Core).Assembly) Wire(c, go, scope, "", depth + 1); }
        finally { nesting = outer; }
        return c;
    }

    // -------------------------------------------------------------------------------------- components

    /// <summary>One object per scene: a class that keeps a static instance of itself, a "...Manager", or a
    /// type scenes.json lists as shared.</summary>
    bool IsShared(Type t)
    {
        if (Listed("unshared", t)) return false;
        if (Listed("shared", t)) return true;
        if (t.Name.EndsWith("Manager")) return true;
        const BindingFlags all = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        return t.GetFields(all).Any(f => f.FieldType == t) || t.GetProperties(all).Any(p => p.PropertyType == t);
    }

    Component Resolve(Type type, string name, GameObject owner, Scope scope, int depth)
    {
        if (type.IsAbstract || type == typeof(MonoBehaviour)) return null;
        bool runtime = Listed("runtime", type);
        // a part that points back to the object it belongs to (PointsManager.unit -> its Unit)
        if (type.Assembly == typeof(Core).Assembly)
            for (var t = owner.transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
        // a part that only prefabs hold (a Unit): a scene field of its type is filled at run time
        if (runtime) return null;
        if (IsShared(type))
        {
            if (scope.shared.TryGetValue(type, out var s)) return s;
            if (scope.prefab) return type.Name.EndsWith("Manager") ? AddWired(Child(owner, name), type, scope, depth) : null;
            return Shared(type, scope);
        }
        return AddWired(Child(owner, name), type, scope, depth);
    }

    bool Listed(string list, Type t) => data[list] is JArray a && a.Any(x => (string)x == t.Name);

    bool Live(Type type, Scope scope)
    {
        if (scope.shared.ContainsKey(type)) return true;
        var found = Object.FindObjectsOfType<Component>().FirstOrDefault(c => c.GetType() == type);
        if (found == null) return false;
        scope.shared[type] = found;
        return true;
    }

    Component Shared(Type type, Scope scope)
    {
        if (scope.shared.TryGetValue(type, out var s) || Live(type, scope) && scope.shared.TryGetValue(type, out s)) return s;
        bool root = Listed("roots", type);
        var go = root ? new GameObject(type.Name) : Child(scope.root, type.Name);
        return AddWired(go, type, scope, 0);
    }

    /// <summary>A prefab by name (a GameObject outside the scene, copied by Instantiate): scenes.json "prefabs"
    /// says what it holds; otherwise it holds one component of the asked type.</summary>
    public Object Prefab(string name, Type type)
    {
        if (!prefabs.TryGetValue(name, out var go) || !go)
        {
            go = Engine.NewPrefab(name);
            prefabs[name] = go;
            var scope = new Scope { scene = name, root = go, prefab = true };
            var spec = data["prefabs"]?[name] as JObject;
            if (spec != null) Decorate(go, spec, scope, 0);
            if (type != typeof(GameObject) && go.GetComponent(type) == null) AddWired(go, type, scope, 0);
            foreach (var a in scope.later) a();
        }
        return type == typeof(GameObject) ? go : (Object)go.GetComponent(type);
    }

    // -------------------------------------------------------------------------------------- data and art

    string DefaultAsset(Type type) => (string)data["assets"]?[type.Name];

    static Object Asset(string path, Type type)
    {
        if (path == null) return null;
        return (Object)typeof(Resources).GetMethod("Load", new[] { typeof(string) }).MakeGenericMethod(type).Invoke(null, new object[] { path });
    }
    static Object Placeholder(Type type, string name)
    {
        return type.IsAbstract ? null : Resources.Art(name, type);
    }

    /// <summary>Values in scenes.json: a data asset is its Resources path, art any name; component and
    /// GameObject references inside values are left to the wiring rules.</summary>
    class AssetConverter : JsonConverter
    {
        readonly SceneBuilder b;
        public AssetConverter(SceneBuilder b) { this.b = b; }
        public override bool CanConvert(Type t) => typeof(Object).IsAssignableFrom(t);
        public override bool CanWrite => false;
        public override void WriteJson(JsonWriter w, object v, JsonSerializer s) => throw new NotSupportedException();
        public override object ReadJson(JsonReader reader, Type type, object existing, JsonSerializer s)
        {
            var token = JToken.Load(reader);
            if (token.Type != JTokenType.String) return null;
            string name = (string)token;
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return Asset(name, type);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) return b.Prefab(name, type);
            return Placeholder(type, name);
        }
    }

    /// <summary>"buttons": {"Owner/child": "Class.Method"}: a UI Button on that child of each Owner (made if missing) whose
    /// click the scene's Inspector sends to Method of the nearest Class above it, else the scene's (close, restart).</summary>
    void Buttons(Scope scope)
    {
        foreach (var p in data["buttons"] as JObject ?? new JObject())
        {
            string[] at = p.Key.Split('/');
            string call = (string)p.Value;
            var type = FindType(call.Substring(0, call.LastIndexOf('.')));
            foreach (var owner in InScene(scope.root, FindType(at[0])).ToList())
            {
                var t = owner.transform;
                var go = Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject).FirstOrDefault(c => c.name == at[1]) ?? Child(owner.gameObject, at[1]);
                Component target = null;
                for (var up = t; up != null && target == null; up = up.parent) target = up.gameObject.GetComponent(type);
                target ??= InScene(scope.root, type).FirstOrDefault();
                var button = go.GetComponent<UnityEngine.UI.Button>() ?? go.AddComponent<UnityEngine.UI.Button>();
                button.onClick.AddListener((UnityEngine.Events.UnityAction)Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction), target, call.Substring(call.LastIndexOf('.') + 1)));
            }
        }
    }

    // -------------------------------------------------------------------------------------- paths

    /// <summary>The components of that type in the hierarchy under root, active or not.</summary>
    public static IEnumerable<Component> InScene(GameObject root, Type type)
    {
        var c = root.GetComponent(type);
        if (c != null) yield return c;
        for (int i = 0; i < root.transform.childCount; i++)
            foreach (var x in InScene(root.transform.GetChild(i).gameObject, type)) yield return x;
    }

    /// <summary>"Root/child/child[1]": [k] picks the k-th active child of that name (0-based).</summary>
    public static GameObject Find(string path)
    {
        var parts = path.Trim('/').Split('/');
        IEnumerable<Transform> level = Object.FindObjectsOfType<Transform>().Where(t => t.parent == null);
        Transform found = null;
        foreach (var part in parts)
        {
            string name = part;
            int index = 0, b = part.LastIndexOf('[');
            if (b > 0 && part.EndsWith("]") && int.TryParse(part.Substring(b + 1, part.Length - b - 2), out index)) name = part.Substring(0, b);
            found = level.Where(t => t.name == name && t.gameObject.activeInHierarchy).Skip(index).FirstOrDefault();
            if (found == null) return null;
            level = Enumerable.Range(0, found.childCount).Select(found.GetChild);
        }
        return found?.gameObject;
    }

    /// <summary>The path Find takes back to this object.</summary>
    public static string PathOf(GameObject go)
    {
        var t = go.transform;
        var siblings = t.parent == null
            ? Object.FindObjectsOfType<Transform>().Where(x => x.parent == null)
            : Enumerable.Range(0, t.parent.childCount).Select(t.parent.GetChild);
        var same = siblings.Where(x => x.name == t.name && x.gameObject.activeInHierarchy).ToList();
        string part = same.Count > 1 ? t.name + "[" + same.IndexOf(t) + "]" : t.name;
        return t.parent == null ? part : PathOf(t.parent.gameObject) + "/" + part;
    }
}
