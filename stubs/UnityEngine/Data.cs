// Stands in for UnityEngine.Resources and PlayerPrefs, and for Unity's serialization rules that Resources.Load
// and Instantiate follow: public or [SerializeField] fields, [Serializable] classes, List<T> and arrays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    // Unity's serialization rules, also used by the host to wire scenes.
    public static class Serialization
    {
        static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
        static readonly Type[] roots = { typeof(object), typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject), typeof(ValueType) };

        // The serialized fields of a type, base class first.
        public static FieldInfo[] Fields(Type type)
        {
            if (fields.TryGetValue(type, out var r)) return r;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && !roots.Contains(t); t = t.BaseType)
                list.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType)));
            return fields[type] = list.ToArray();
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && Element(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Element(t.GetGenericArguments()[0]);
            return Element(t);
        }

        static bool Element(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || t.IsValueType && t.Namespace == "UnityEngine"
            || t.IsSerializable && !t.IsAbstract && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");

        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            foreach (var f in Fields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
        }

        // Unity copies values; object references inside the copied hierarchy point to their copies.
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (depth > 10) return null;
            if (v is Array a)
            {
                var r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return r;
            }
            if (v is IList l)
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (var e in l) r.Add(CopyValue(e, map, depth + 1));
                return r;
            }
            var n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, n, map, depth + 1);
            return n;
        }

        internal static readonly JsonSerializerSettings Json = new JsonSerializerSettings
        {
            ContractResolver = new UnityContract(),
            Converters = { new ObjectReference() },
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
        };

        class UnityContract : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type t) =>
                (t.Namespace ?? "").StartsWith("System") ? base.GetSerializableMembers(t) : Fields(t).Cast<MemberInfo>().ToList();

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization ms)
            {
                var p = base.CreateProperty(member, ms);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        // A reference to another asset is its name in the data: a data asset's Resources path, a prefab name
        // (resolved by Resources.ResolveObject), or an art asset's name (a blank placeholder).
        class ObjectReference : JsonConverter
        {
            public override bool CanConvert(Type t) => typeof(Object).IsAssignableFrom(t);
            public override bool CanWrite => false;
            public override void WriteJson(JsonWriter w, object v, JsonSerializer s) => throw new NotSupportedException();
            public override object ReadJson(JsonReader reader, Type type, object existing, JsonSerializer s)
            {
                if (!(reader.Value is string name)) { reader.Skip(); return null; }
                if (typeof(ScriptableObject).IsAssignableFrom(type)) return Resources.Load(name, type);
                if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) return Resources.ResolveObject?.Invoke(name, type);
                return Resources.Art(name, type);
            }
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        public static string DataFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        // Set by the host: turns a prefab name found in data (a GameObject or Component field) into an object; unset = null.
        public static Func<string, Type, Object> ResolveObject { get; set; }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        internal static Object Load(string path, Type type)
        {
            if (cache.TryGetValue(path, out var hit)) return type.IsInstanceOfType(hit) ? hit : null;
            string file = Path.Combine(DataFolder, path + ".json");
            if (!File.Exists(file)) return null;
            string text = File.ReadAllText(file);
            // an asset names its class in "m_Script" where the field that holds it has a base type
            var script = (string)Newtonsoft.Json.Linq.JObject.Parse(text)["m_Script"];
            var made = script == null ? type : AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(script)).FirstOrDefault(t => t != null);
            if (made == null || !type.IsAssignableFrom(made)) return null;
            var asset = (Object)Activator.CreateInstance(made, true);
            asset.name = Path.GetFileName(path);
            cache[path] = asset;
            JsonConvert.PopulateObject(text, asset, Serialization.Json);
            return asset;
        }

        // An art asset named in data or in the host's scenes: a blank placeholder of that name. A mixer group is one
        // asset that every reference by its name shares, as its mixer's volumes are.
        public static Object Art(string name, Type type)
        {
            string key = type.Name + ":" + name;
            if (type == typeof(Audio.AudioMixerGroup) && cache.TryGetValue(key, out var hit)) return hit;
            var art = (Object)Activator.CreateInstance(type, true);
            art.name = name;
            if (type == typeof(Audio.AudioMixerGroup)) cache[key] = art;
            return art;
        }

        // A reset is a new run: an asset an old one kept in a static reads as gone, so it is loaded anew.
        internal static void ClearCache()
        {
            foreach (var asset in cache.Values) asset.destroyed = true;
            cache.Clear();
        }
    }

    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static Store store = new Store();
        static string path;

        // The JSON file the prefs live in (read when set, written on every change); null = a fresh in-memory store.
        public static string FilePath
        {
            get => path;
            set
            {
                path = value;
                store = value != null && File.Exists(value) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(value)) ?? new Store() : new Store();
            }
        }

        static void Save()
        {
            if (path != null) File.WriteAllText(path, JsonConvert.SerializeObject(store, Formatting.Indented));
        }

        static void Set<T>(Dictionary<string, T> into, string key, T value)
        {
            store.ints.Remove(key); store.floats.Remove(key); store.strings.Remove(key);
            into[key] = value;
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0) => store.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => store.floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => store.strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Set(store.ints, key, value);
        public static void SetFloat(string key, float value) => Set(store.floats, key, value);
        public static void SetString(string key, string value) => Set(store.strings, key, value);
        public static void DeleteAll() { store = new Store(); Save(); }
    }
}
