// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour: the component lifecycle
// (Awake on add or first activation, OnEnable/OnDisable, Start before the first Update, OnDestroy), Unity
// messages found by name on the most-derived declaring class, coroutines (null, WaitForSeconds,
// WaitForEndOfFrame, CustomYieldInstruction, nested IEnumerator/Coroutine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        [ThreadStatic] internal static GameObject constructing;
        [NonSerialized] GameObject _gameObject;

        public Component() { _gameObject = constructing; }

        public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }
        public Transform transform { get { return _gameObject?.transform; } }

        public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        [NonSerialized] internal bool awoken, onEnabled;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (IsNull(gameObject) || !gameObject.activeInHierarchy || !awoken) return;
                if (value) { onEnabled = true; OnBecameEnabled(); } else { onEnabled = false; OnBecameDisabled(); }
            }
        }
        public bool isActiveAndEnabled { get { return _enabled && !IsNull(gameObject) && gameObject.activeInHierarchy; } }

        internal void Activate()
        {
            if (destroyed) return;
            if (!awoken) { awoken = true; OnAwake(); }
            if (_enabled && !onEnabled && !destroyed && gameObject.activeInHierarchy) { onEnabled = true; OnBecameEnabled(); }
        }
        internal void Deactivate()
        {
            if (onEnabled) { onEnabled = false; OnBecameDisabled(); }
        }
        internal virtual void OnAwake() { }
        internal virtual void OnBecameEnabled() { }
        internal virtual void OnBecameDisabled() { }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;
        [NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal override void OnAwake() { SendMessageTo(this, "Awake"); }
        internal override void OnBecameEnabled() { SendMessageTo(this, "OnEnable"); }
        internal override void OnBecameDisabled()
        {
            // Unity stops a behaviour's coroutines when its GameObject is deactivated (not when only disabled).
            if (!gameObject.activeInHierarchy) StopAllCoroutines();
            SendMessageTo(this, "OnDisable");
        }
        internal void SendDestroy()
        {
            if (destroyed) return;
            StopAllCoroutines();
            if (awoken) SendMessageTo(this, "OnDestroy");
            destroyed = true;
        }

        // ---- messages ----
        static readonly Dictionary<(Type, string), MethodInfo> messageCache = new Dictionary<(Type, string), MethodInfo>();
        // Unity calls only the most-derived declaration of a message (private ones included).
        internal static MethodInfo FindMessage(Type type, string name)
        {
            lock (messageCache)
            {
                if (messageCache.TryGetValue((type, name), out MethodInfo m)) return m;
                m = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                {
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && !mi.IsAbstract && !mi.ContainsGenericParameters && mi.GetParameters().Length == (name == "OnApplicationPause" ? 1 : 0)) { m = mi; break; }
                    if (m != null) break;
                }
                return messageCache[(type, name)] = m;
            }
        }
        internal static void SendMessageTo(Object target, string name, object arg = null)
        {
            MethodInfo m = FindMessage(target.GetType(), name);
            if (m == null) return;
            object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
            object r = Engine.Guard(() => m.Invoke(target, args));
            if (r is IEnumerator e && target is MonoBehaviour mb && !mb.destroyed) mb.StartCoroutine(e); // IEnumerator Start()
        }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (IsNull(gameObject) || !gameObject.activeInHierarchy)
                throw new InvalidOperationException("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step(); // runs synchronously up to the first yield, as in Unity
            return co;
        }
        /// <summary>
        /// Only a Coroutine handle can be stopped in this stub; Unity's StopCoroutine also accepts
        /// the IEnumerator or the method-name string, and StartCoroutine has a string overload too,
        /// neither of which exists here.
        /// </summary>
        public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; coroutines.Remove(routine); } }
        public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) StopCoroutine(c); }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    // A running coroutine; stepped by the frame loop (Engine) according to what it last yielded.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal object waitingFor;  // null = next frame
        internal float resumeAt;
        internal bool endOfFrame;
        int yieldFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; stack.Push(routine); }

        // True when the coroutine may run this frame (phase: false = after Update, true = end of frame).
        internal bool Ready(bool endPhase)
        {
            if (done) return false;
            if (endOfFrame) return endPhase;
            if (endPhase) return false;
            switch (waitingFor)
            {
                case null: return Time.frameCount > yieldFrame;
                case WaitForSeconds _: return Time.time >= resumeAt;
                case Coroutine c: return c.done;
                // A yielded Task holds the coroutine until the Task completes in this stub; Unity
                // gives a Task no special meaning in a coroutine and treats it like any other
                // yielded object, resuming the next frame.
                case System.Threading.Tasks.Task t: return t.IsCompleted;
                default: return true;
            }
        }

        internal void Step()
        {
            endOfFrame = false; waitingFor = null; yieldFrame = Time.frameCount;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more = false;
                if (!Engine.Guard(() => { more = top.MoveNext(); })) { done = true; owner.coroutines.Remove(this); return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { done = true; owner.coroutines.Remove(this); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                if (y is WaitForEndOfFrame) endOfFrame = true;
                else if (y is WaitForSeconds w) { waitingFor = w; resumeAt = Time.time + w.seconds; }
                else if (y is Coroutine || y is System.Threading.Tasks.Task) waitingFor = y;
                return;
            }
        }
    }
}
