// Stand-in for Unity's Resources, TextAsset and PlayerPrefs.
// Resources are files in a `Resources` folder beside the running assemblies (AppContext.BaseDirectory)
// and in every `Resources` folder under Application.dataPath. A text file (any extension but .prefab)
// loads as a TextAsset; `<path>.prefab` is a prefab placeholder listing one component type name a line
// (blank lines and lines starting with # are skipped; tag and field-value lines: see PrefabFields) and loads as an inactive template GameObject with
// those components; with no file, a GameObject, Sprite, AudioClip, Font, Material etc. loads as a blank
// placeholder named after the path, a ScriptableObject type as a default instance. Loaded templates and
// assets are cached per path and type (TextAssets are read afresh).
// PlayerPrefs keep their values in a text file (PlayerPrefs.path, by default PlayerPrefs.txt under
// Application.persistentDataPath), written on every change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        internal static void ClearCache() { cache.Clear(); }

        static IEnumerable<string> Roots()
        {
            string b = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (Directory.Exists(b)) yield return b;
            if (Directory.Exists(Application.dataPath))
                foreach (string d in Directory.GetDirectories(Application.dataPath, "Resources", SearchOption.AllDirectories)) yield return d;
        }

        // Files for a resource path: <root>/<path>.<ext> (also an extensionless file), first root first.
        static List<string> Files(string path)
        {
            var r = new List<string>();
            path = path.Replace('\\', '/').Trim('/');
            foreach (string root in Roots())
            {
                string full = Path.Combine(root, path);
                string dir = Path.GetDirectoryName(full), stem = Path.GetFileName(full);
                if (!Directory.Exists(dir)) continue;
                foreach (string f in Directory.GetFiles(dir))
                {
                    string n = Path.GetFileName(f);
                    if (n.EndsWith(".meta")) continue;
                    if (n == stem || Path.GetFileNameWithoutExtension(n) == stem) r.Add(f);
                }
            }
            return r;
        }
        static string Find(List<string> files, bool prefab)
        {
            foreach (string f in files) if (f.EndsWith(".prefab") == prefab) return f;
            return null;
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type t = systemTypeInstance;
            List<string> files = Files(path);
            string text = Find(files, false), prefab = Find(files, true);
            if (t == typeof(TextAsset) || (t == typeof(Object) && text != null && prefab == null))
                return text == null ? null : new TextAsset(File.ReadAllBytes(text)) { name = Path.GetFileNameWithoutExtension(text) };
            if (cache.TryGetValue((path, t), out Object hit) && hit) return hit;
            Object o = LoadAsset(path, t, prefab);
            if (o != null) cache[(path, t)] = o;
            return o;
        }

        static Object LoadAsset(string path, Type t, string prefab)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (t == typeof(GameObject) || t == typeof(Object) || typeof(Component).IsAssignableFrom(t))
            {
                GameObject go = Template(path, name, prefab);
                if (t == typeof(GameObject) || t == typeof(Object)) return go;
                return go.GetComponent(t);
            }
            if (t.IsAbstract) return null;
            return GameObject.MakeBlank(t, name, null);
        }

        static GameObject Template(string path, string name, string prefab)
        {
            if (cache.TryGetValue((path, typeof(GameObject)), out Object c) && c) return (GameObject)c;
            var go = new GameObject(name, false) { asset = true, placeholder = prefab == null };
            if (prefab != null)
                foreach (string line in File.ReadAllLines(prefab))
                {
                    string n = line.Trim();
                    if (n.Length == 0 || n.StartsWith("#")) continue;
                    if (n.StartsWith("tag ") || n.Contains("=")) { PrefabFields.Apply(go, n, prefab); continue; }
                    Type ct = FindType(n);
                    if (ct == null) throw new InvalidOperationException("Prefab placeholder " + prefab + ": unknown component type " + n);
                    if (go.GetComponentRaw(ct) == null || ct == typeof(RectTransform)) go.AddComponent(ct);
                }
            cache[(path, typeof(GameObject))] = go;
            return go;
        }

        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
        // A component type by full or simple name, across the loaded assemblies.
        internal static Type FindType(string name)
        {
            if (typeCache.TryGetValue(name, out Type t)) return t;
            // As Unity loads every script assembly at start, the program's references are loaded before the search.
            var entry = System.Reflection.Assembly.GetEntryAssembly();
            if (entry != null) foreach (var r in entry.GetReferencedAssemblies()) try { System.Reflection.Assembly.Load(r); } catch (Exception) { }
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, x => x != null); }
                foreach (Type x in types)
                    if ((x.FullName == name || x.Name == name) && typeof(Component).IsAssignableFrom(x)) { t = x; if (x.FullName == name) break; }
                if (t != null && t.FullName == name) break;
            }
            return typeCache[name] = t;
        }

        public static T[] LoadAll<T>(string path) where T : Object { return Array.ConvertAll(LoadAll(path, typeof(T)), o => (T)o); }
        // Every asset directly in the folder <path> of every Resources root (and the asset at <path> itself).
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var r = new List<Object>();
            var seen = new HashSet<string>();
            path = path.Replace('\\', '/').Trim('/');
            foreach (string root in Roots())
            {
                string dir = Path.Combine(root, path);
                if (!Directory.Exists(dir)) continue;
                foreach (string f in Directory.GetFiles(dir))
                {
                    if (f.EndsWith(".meta")) continue;
                    string stem = Path.GetFileNameWithoutExtension(f);
                    if (!seen.Add(stem)) continue;
                    Object o = Load(path.Length == 0 ? stem : path + "/" + stem, systemTypeInstance);
                    if (o != null) r.Add(o);
                }
            }
            return r.ToArray();
        }

    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom, _path;

        public static string path
        {
            get { return _path ?? Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
            set { _path = value; values = null; }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                string p = path;
                if (values != null && loadedFrom == p) return values;
                values = new Dictionary<string, string>();
                loadedFrom = p;
                if (File.Exists(p))
                    foreach (string line in File.ReadAllLines(p))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0) values[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
                    }
                return values;
            }
        }

        static void Set(string key, string v) { Values[key] = v; Save(); }
        static string Get(string key) { return Values.TryGetValue(key, out string v) ? v : null; }

        public static void SetString(string key, string value) { Set(key, "s" + value); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { string v = Get(key); return v != null && v[0] == 's' ? v.Substring(1) : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in Values) sb.Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value)).Append('\n');
            string p = path;
            string dir = Path.GetDirectoryName(p);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(p, sb.ToString());
        }
    }
}
