// Stand-in for Unity's player loop (not a Unity type): UnityEngine.Engine runs frames. RunFrame advances
// Time by a fixed step (1 / Application.targetFrameRate, 60 when unset), then: posted continuations of the
// main-thread SynchronizationContext, Start of new behaviours, the Rigidbody2D step and FixedUpdate,
// BeforeUpdate hooks, Update, coroutines, AfterUpdate hooks, LateUpdate, end-of-frame
// coroutines, and deferred Destroy calls. Pause(bool) sends OnApplicationPause; Reset() destroys every
// object and clears engine state (for tests). Hooks for other stand-ins: BeforeUpdate (input), AfterUpdate
// (tweens), OnReset.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(Object obj, float at)> pendingDestroys = new List<(Object, float)>();
        static readonly MainThreadContext context = new MainThreadContext();

        // Per-frame callbacks of other stand-ins (Lean Touch input before Update, LeanTween after Update).
        public static event Action BeforeUpdate;
        public static event Action AfterUpdate;
        // Raised by Reset() after the objects are destroyed, so other stand-ins clear their own state.
        public static event Action OnReset;
        // Set by exceptions thrown from game callbacks (they are logged and the frame goes on, as in Unity).
        public static Exception LastException { get; set; }
        public static bool IsPaused { get; private set; }

        // Makes the calling thread the main thread: async continuations then run inside the frame loop.
        public static void EnsureContext()
        {
            if (SynchronizationContext.Current != context) SynchronizationContext.SetSynchronizationContext(context);
            context.mainThread = Thread.CurrentThread;
        }
        // Object creation installs the context only on the main thread (or when there is none yet).
        internal static void TouchContext()
        {
            if (context.mainThread == null || context.mainThread == Thread.CurrentThread) EnsureContext();
        }

        internal static void Register(MonoBehaviour mb) { lock (behaviours) behaviours.Add(mb); }
        static MonoBehaviour[] Live()
        {
            lock (behaviours)
            {
                behaviours.RemoveAll(b => b.destroyed);
                return behaviours.ToArray();
            }
        }

        public static void RunFrames(int n) { for (int i = 0; i < n; i++) RunFrame(); }

        public static void RunFrame()
        {
            EnsureContext();
            float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            Time.Advance(dt);
            context.Pump();
            MonoBehaviour[] live = Live();
            foreach (MonoBehaviour b in live)
                if (!b.started && b.awoken && !b.destroyed && b.isActiveAndEnabled) { b.started = true; MonoBehaviour.SendMessageTo(b, "Start"); }
            Rigidbody2D.StepAll(Time.deltaTime);
            Send(live, "FixedUpdate");
            if (BeforeUpdate != null) Guard(BeforeUpdate);
            Send(live, "Update");
            RunCoroutines(live, false);
            context.Pump();
            if (AfterUpdate != null) Guard(AfterUpdate);
            Send(live, "LateUpdate");
            RunCoroutines(live, true);
            ProcessDestroys();
        }

        static void Send(MonoBehaviour[] live, string message)
        {
            foreach (MonoBehaviour b in live)
                if (b.started && !b.destroyed && b.isActiveAndEnabled) MonoBehaviour.SendMessageTo(b, message);
        }

        static void RunCoroutines(MonoBehaviour[] live, bool endPhase)
        {
            foreach (MonoBehaviour b in live)
                foreach (Coroutine c in b.coroutines.ToArray())
                    if (!b.destroyed && c.Ready(endPhase)) c.Step();
        }

        // Sends OnApplicationPause(paused) to every active behaviour (Unity's app going to / back from background).
        public static void Pause(bool paused)
        {
            EnsureContext();
            IsPaused = paused;
            foreach (MonoBehaviour b in Live())
                if (!b.destroyed && b.isActiveAndEnabled) MonoBehaviour.SendMessageTo(b, "OnApplicationPause", paused);
        }

        // Destroys every object and clears time, input, scheduled calls, Resources cache and queued continuations.
        public static void Reset()
        {
            EnsureContext();
            foreach (GameObject g in GameObject.All()) if (!g.destroyed && g.transform.parent == null) Guard(() => Object.DestroyNow(g));
            lock (behaviours) behaviours.Clear();
            pendingDestroys.Clear();
            context.Clear();
            Time.ResetClock();
            Input.ResetState();
            Resources.ClearCache();
            IsPaused = false;
            LastException = null;
            OnReset?.Invoke();
        }

        // ---- deferred destroy ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroys.Add((obj, Time.time + Math.Max(0f, delay)));
        }
        static void ProcessDestroys()
        {
            if (pendingDestroys.Count == 0) return;
            var due = pendingDestroys.FindAll(p => p.at <= Time.time);
            pendingDestroys.RemoveAll(p => p.at <= Time.time);
            foreach (var p in due) Guard(() => Object.DestroyNow(p.obj));
        }

        // Runs a game callback; an exception is logged (unwrapped) and recorded in LastException, as Unity logs and goes on.
        internal static bool Guard(Action a)
        {
            try { a(); return true; }
            catch (Exception e) { Report(e); return false; }
        }
        internal static object Guard(Func<object> f)
        {
            try { return f(); }
            catch (Exception e) { Report(e); return null; }
        }
        static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            LastException = e;
            Debug.LogException(e);
        }

        // Unity's main-thread SynchronizationContext: Post queues work run by the frame loop on the main thread.
        sealed class MainThreadContext : SynchronizationContext
        {
            readonly ConcurrentQueue<(SendOrPostCallback cb, object state)> queue = new ConcurrentQueue<(SendOrPostCallback, object)>();
            internal Thread mainThread;
            public override void Post(SendOrPostCallback d, object state) { queue.Enqueue((d, state)); }
            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread == mainThread) { d(state); return; }
                using (var done = new ManualResetEventSlim())
                {
                    Post(s => { try { d(s); } finally { done.Set(); } }, state);
                    done.Wait();
                }
            }
            public override SynchronizationContext CreateCopy() { return this; }
            // Runs the work queued before this call; work posted while running waits for the next pump.
            internal void Pump()
            {
                int n = queue.Count;
                for (int i = 0; i < n && queue.TryDequeue(out var w); i++) Guard(() => w.cb(w.state));
            }
            internal void Clear() { while (queue.TryDequeue(out _)) { } }
        }
    }
}
