// Stand-in for Unity's UnityEngine.GameObject: component list (Transform first), AddComponent with
// [RequireComponent] and the component lifecycle, GetComponent family, active state driving
// OnEnable/OnDisable, Find/FindGameObjectWithTag, tag/layer. Also the serialized-field placeholders:
// when a component is added, each null inspector field of a UnityEngine.Object type is wired to a component of
// that type on the same object (not a transform) where it carries one, else filled with a
// blank placeholder named after the field (null serialized strings, arrays and lists become empty), and a blank placeholder GameObject answers GetComponent<T>
// of a concrete component type by adding T.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool asset;        // Resources template: never active in the scene, only Instantiate'd
        internal bool placeholder;  // blank placeholder: GetComponent<T> adds T
        Transform _transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { Engine.TouchContext(); }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool rect)
        {
            this.name = name;
            Component.constructing = this;
            try { _transform = rect ? new RectTransform() : new Transform(); } finally { Component.constructing = null; }
            this.components.Add(_transform);
            lock (all) all.Add(this);
        }

        internal static GameObject[] All() { lock (all) return all.ToArray(); }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
        /// not defined in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = _transform; t != null; t = t.parent)
                    if (!t.gameObject.activeSelfField || t.gameObject.asset || t.gameObject.destroyed) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            // Calling this on a destroyed GameObject silently does nothing in this stub, unlike
            // Unity, which throws MissingReferenceException.
            if (value == activeSelfField || destroyed) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            bool now = activeInHierarchy;
            if (!was && now) ActivateHierarchy();
            else if (was && !now) DeactivateHierarchy();
        }

        // Awake (first time) and OnEnable for every active component of this object and its active children.
        internal void ActivateHierarchy()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray())
                if (!IsNull(c) && c is Behaviour b && activeInHierarchy) b.Activate();
            foreach (Transform ch in _transform.children.ToArray())
                if (ch.gameObject.activeSelfField) ch.gameObject.ActivateHierarchy();
        }
        internal void DeactivateHierarchy()
        {
            foreach (Component c in components.ToArray())
                if (!IsNull(c) && c is Behaviour b) b.Deactivate();
            foreach (Transform ch in _transform.children.ToArray()) ch.gameObject.DeactivateHierarchy();
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            // Unity throws MissingReferenceException here rather than InvalidOperationException.
            if (destroyed) throw new InvalidOperationException("AddComponent on a destroyed GameObject");
            if (componentType == typeof(Transform)) return _transform;
            if (componentType == typeof(RectTransform)) return MakeRect();
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
                throw new ArgumentException("Cannot add component of type " + componentType.Name);
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponentRaw(req) == null) AddComponent(req);
            Engine.TouchContext();
            Component comp = CreateComponent(componentType, true);
            if (comp is Behaviour b && activeInHierarchy) b.Activate();
            return comp;
        }

        internal Component CreateComponent(Type type, bool fillPlaceholders)
        {
            Component comp;
            Component.constructing = this;
            try { comp = (Component)Activator.CreateInstance(type, true); }
            finally { Component.constructing = null; }
            comp.gameObject = this;
            components.Add(comp);
            if (comp is MonoBehaviour mb) Engine.Register(mb);
            if (fillPlaceholders) FillPlaceholders(comp, this);
            return comp;
        }

        RectTransform MakeRect()
        {
            if (_transform is RectTransform r) return r;
            Component.constructing = this;
            try { r = new RectTransform(); } finally { Component.constructing = null; }
            r.TakeOver(_transform);
            _transform.destroyed = true;
            _transform = r;
            components[0] = r;
            return r;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is Behaviour b) { b.Deactivate(); if (b is MonoBehaviour mb) mb.SendDestroy(); }
            c.destroyed = true;
            components.Remove(c);
        }

        internal void DestroyHierarchy()
        {
            if (destroyed) return;
            if (activeInHierarchy) DeactivateHierarchy();
            DestroyInner();
            _transform.SetParentInternal(null, -1);
        }
        void DestroyInner()
        {
            foreach (Component c in components.ToArray()) if (c is MonoBehaviour mb) mb.SendDestroy();
            foreach (Transform ch in _transform.children.ToArray()) ch.gameObject.DestroyInner();
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            lock (all) all.Remove(this);
        }

        internal Component GetComponentRaw(Type type)
        {
            foreach (Component c in components) if (!IsNull(c) && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(Type type)
        {
            Component c = GetComponentRaw(type);
            if (c == null && placeholder && !destroyed && !type.IsAbstract && !type.IsInterface && typeof(Component).IsAssignableFrom(type))
                c = AddComponent(type);
            return c;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return GetComponentsList<T>(false, true).ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var l = GetComponentsList<T>(includeInactive, false);
            if (l.Count > 0) return l[0];
            return placeholder && (includeInactive || activeInHierarchy) ? GetComponent<T>() : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsList<T>(false, false).ToArray(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsList<T>(includeInactive, false).ToArray(); }
        public T GetComponentInParent<T>()
        {
            for (Transform t = _transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy) { Component c = t.gameObject.GetComponentRaw(typeof(T)); if (c != null) return (T)(object)c; }
            return default(T);
        }

        List<T> GetComponentsList<T>(bool includeInactive, bool selfOnly)
        {
            var r = new List<T>();
            Collect(r, includeInactive, selfOnly);
            return r;
        }
        void Collect<T>(List<T> r, bool includeInactive, bool selfOnly)
        {
            if (!selfOnly && !includeInactive && !activeInHierarchy) return;
            foreach (Component c in components) if (!IsNull(c) && c is T t) r.Add(t);
            if (selfOnly) return;
            foreach (Transform ch in _transform.children) ch.gameObject.Collect(r, includeInactive, false);
        }

        // ---- finding ----
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject g in All())
            {
                if (!g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
                if (parts.Length == 1) return g;
                Transform t = g.transform; bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.parent; ok = t != null && t.name == parts[i]; }
                if (ok && (!name.StartsWith("/") || t.parent == null)) return g;
            }
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag simply matches nothing and gives null in this stub, unlike Unity,
            // which throws when the tag is not defined.
            foreach (GameObject g in All()) if (g.activeInHierarchy && g.tag == tag) return g;
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        // ---- serialized-field placeholders ----
        [ThreadStatic] static List<Type> filling;
        internal static void FillPlaceholders(Object owner, GameObject host)
        {
            if (filling == null) filling = new List<Type>();
            if (filling.Count > 4) return;
            filling.Add(owner.GetType());
            try
            {
                foreach (FieldInfo f in SerializedFields(owner.GetType(), true))
                {
                    Type ft = f.FieldType;
                    // Unity deserializes a serialized string, array or list as empty, never null.
                    bool list = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);
                    if (ft == typeof(string) || ft.IsArray || list)
                    {
                        if (f.GetValue(owner) == null) f.SetValue(owner, ft == typeof(string) ? "" : ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : Activator.CreateInstance(ft));
                        continue;
                    }
                    if (!typeof(Object).IsAssignableFrom(ft) || ft.IsAbstract || filling.Contains(ft) || !IsNull((Object)f.GetValue(owner))) continue;
                    // A component the object itself carries is the one a designer would have wired (transforms aside).
                    Component own = host != null && typeof(Component).IsAssignableFrom(ft) && !typeof(Transform).IsAssignableFrom(ft) ? host.GetComponentRaw(ft) : null;
                    if (own != null) { f.SetValue(owner, own); continue; }
                    Object blank = MakeBlank(ft, f.Name, host);
                    if (blank != null) f.SetValue(owner, blank);
                }
            }
            finally { filling.RemoveAt(filling.Count - 1); }
        }

        // A blank placeholder of the given type: a GameObject (child of host, or else a prefab template), a component on such a
        // GameObject, a ScriptableObject instance, or an instance of a plain asset type (Sprite, Material, ...).
        internal static Object MakeBlank(Type t, string name, GameObject host)
        {
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                var g = new GameObject(name, t == typeof(RectTransform) || (host != null && host.transform is RectTransform));
                g.placeholder = true;
                g.asset = host == null; // a ScriptableObject's GameObject field refers to a prefab
                if (host != null) g.transform.SetParentInternal(host.transform, -1);
                if (t == typeof(GameObject)) return g;
                return g.AddComponent(t);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(t))
            {
                var so = ScriptableObject.CreateInstance(t);
                so.name = name;
                return so;
            }
            ConstructorInfo ci = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ci == null) return null;
            var o = (Object)ci.Invoke(null);
            o.name = name;
            return o;
        }
    }
}
