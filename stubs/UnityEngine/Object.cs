// Stand-in for Unity's UnityEngine.Object and ScriptableObject: names, Instantiate (clones a GameObject
// hierarchy with its components' serialized fields, re-pointing references inside the clone), Destroy
// (deferred to the end of the frame, as in Unity), and Unity's null
// semantics (a destroyed object compares equal to null and converts to false).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public string name
        {
            get { return this is Component c && !ReferenceEquals(c.gameObject, null) ? c.gameObject.name : _name ?? ""; }
            set { if (this is Component c && !ReferenceEquals(c.gameObject, null)) c.gameObject.name = value; else _name = value; }
        }
        /// <summary>
        /// RuntimeHelpers.GetHashCode can repeat for two live objects, so unlike Unity's instance
        /// IDs these are not guaranteed unique, and GetHashCode, which returns this value, can
        /// collide.
        /// </summary>
        public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return GetInstanceID(); }

        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        // ---- Instantiate ----
        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object { return (T)Clone(original, parent, instantiateInWorldSpace); }

        static Object Clone(Object original, Transform parent, bool worldStays)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return CloneGameObject(go, parent, worldStays);
            if (original is Component comp)
            {
                GameObject clone = CloneGameObject(comp.gameObject, parent, worldStays);
                int i = comp.gameObject.components.IndexOf(comp);
                return clone.components[i];
            }
            if (original is ScriptableObject so)
            {
                var c = ScriptableObject.CreateInstance(so.GetType());
                CopySerialized(so, c, null);
                c.name = so.name + "(Clone)";
                return c;
            }
            // MemberwiseClone shares every reference field, so a cloned Material's property
            // dictionary is the same object as the original's. Unity's Instantiate gives the copy
            // its own data.
            var o = (Object)original.MemberwiseClone();
            o.name = original.name + "(Clone)";
            return o;
        }

        static GameObject CloneGameObject(GameObject original, Transform parent, bool worldStays)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneShell(original, map);
            root.name = original.name + "(Clone)";
            if (parent != null) root.transform.SetParentInternal(parent, -1);
            // Components: fresh instances (non-serialized fields keep their initializers), serialized fields copied.
            var created = new List<(Component src, Component dst)>();
            foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
            {
                var srcGo = (GameObject)pair.Key; var dstGo = (GameObject)pair.Value;
                map[srcGo.transform] = dstGo.transform;
                for (int i = 1; i < srcGo.components.Count; i++)
                {
                    Component src = srcGo.components[i];
                    Component dst = dstGo.CreateComponent(src.GetType(), false);
                    map[src] = dst; created.Add((src, dst));
                }
            }
            foreach (var p in created) CopySerialized(p.src, p.dst, map);
            foreach (var kv in new List<KeyValuePair<Object, Object>>(map)) if (kv.Key is GameObject g2) CopyTransform(g2.transform, ((GameObject)kv.Value).transform);
            if (parent == null || worldStays) { root.transform.position = original.transform.position; root.transform.rotation = original.transform.rotation; }
            // Lifecycle for the new hierarchy, as when it is loaded into the scene.
            if (root.activeInHierarchy) root.ActivateHierarchy();
            return root;
        }

        static GameObject CloneShell(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, src.transform is RectTransform);
            g.activeSelfField = src.activeSelf;
            g.tag = src.tag; g.layer = src.layer; g.placeholder = src.placeholder;
            map[src] = g;
            foreach (Transform child in src.transform.children.ToArray())
            {
                GameObject c = CloneShell(child.gameObject, map);
                c.transform.SetParentInternal(g.transform, -1);
            }
            return g;
        }

        static void CopyTransform(Transform s, Transform d)
        {
            d.localPosition = s.localPosition; d.localRotation = s.localRotation; d.localScale = s.localScale;
            if (s is RectTransform rs && d is RectTransform rd) rd.CopyRect(rs);
        }

        internal static void CopySerialized(Object src, Object dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                object v = f.GetValue(src);
                if (v is Object o) { if (map != null && map.TryGetValue(o, out Object m)) v = m; }
                else if (v is Events.UnityEventBase ev) v = ev.CloneWithoutRuntimeListeners();
                else if (v is Array arr && !(v is string))
                {
                    var na = (Array)arr.Clone();
                    if (map != null) for (int i = 0; i < na.Length; i++) if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) na.SetValue(me, i);
                    v = na;
                }
                else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
                {
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object e in list) nl.Add(map != null && e is Object eo && map.TryGetValue(eo, out Object me) ? me : e);
                    v = nl;
                }
                // Values not handled above go across as the same reference. A field holding a
                // plain [Serializable] class instance, or a public Dictionary, is therefore shared
                // between original and clone. Unity deep-copies the former and leaves the latter
                // at its initializer.
                f.SetValue(dst, v);
            }
        }

        static readonly Dictionary<(Type, bool), FieldInfo[]> fieldCache = new Dictionary<(Type, bool), FieldInfo[]>();
        // Fields Unity would serialize: public or [SerializeField] instance fields, not [NonSerialized]; the engine's own
        // component classes (assemblies UnityEngine*, TMPro) keep all their state. inspector: only fields a designer
        // assigns in the inspector (public or [SerializeField], not [HideInInspector]).
        internal static FieldInfo[] SerializedFields(Type t, bool inspector = false)
        {
            lock (fieldCache)
            {
                if (fieldCache.TryGetValue((t, inspector), out FieldInfo[] r)) return r;
                var list = new List<FieldInfo>();
                for (Type c = t; c != null && c != typeof(Object); c = c.BaseType)
                {
                    string an = c.Assembly.GetName().Name;
                    bool engine = an == "UnityEngine" || an.StartsWith("UnityEngine.") || an == "TMPro";
                    foreach (FieldInfo f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsNotSerialized) continue;
                        bool declared = f.IsPublic || f.IsDefined(typeof(SerializeField), true);
                        if (inspector ? declared && !f.IsDefined(typeof(HideInInspector), true) : declared || engine) list.Add(f);
                    }
                }
                return fieldCache[(t, inspector)] = list.ToArray();
            }
        }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }

        internal static void DestroyNow(Object obj)
        {
            if (IsNull(obj)) return;
            // In this chain a Transform throws InvalidOperationException, whereas Unity only logs
            // that message as an error and keeps the transform.
            if (obj is GameObject go) go.DestroyHierarchy();
            else if (obj is Transform tr) throw new InvalidOperationException("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var o in FindObjectsOfType(typeof(T))) return (T)o;
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var r = new List<Object>();
            foreach (GameObject g in GameObject.All())
            {
                if (!g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) r.Add(g);
                foreach (Component c in g.components)
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) r.Add(c);
            }
            return r.ToArray();
        }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            GameObject.FillPlaceholders(so, null);
            MonoBehaviour.SendMessageTo(so, "Awake");
            MonoBehaviour.SendMessageTo(so, "OnEnable");
            return so;
        }
    }
}
