// Stand-in for LeanTween (global namespace): scale/move/moveLocal/moveLocalY tweens and delayedCall run on the
// stand-in's frame loop (Engine.AfterUpdate, i.e. after Update, with Time.deltaTime), honouring setDelay,
// setEase, setLoopPingPong and setOnComplete; the start value is taken when the tween starts (after its delay).
// cancel(GameObject) drops that object's tweens without their completion actions; a tween whose object was
// destroyed is dropped the same way.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInQuad, easeOutCubic, easeInQuart, easeOutQuart }

public class LTDescr
{
    internal GameObject target;
    internal bool hasTarget, started, back;
    internal float time, delay, passed;
    internal int loops;   // ping-pong round trips left; -1 = forever; 0 = play once
    internal LeanTweenType ease = LeanTweenType.linear;
    internal Func<Vector3> getFrom;
    internal Action<Vector3> apply;
    internal Vector3 from, to;
    internal Action onComplete;

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setLoopPingPong(int loops) { this.loops = loops; return this; }

    static float Ease(LeanTweenType e, float t)
    {
        switch (e)
        {
            case LeanTweenType.easeInQuad: return t * t;
            case LeanTweenType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
            case LeanTweenType.easeInQuart: return t * t * t * t;
            case LeanTweenType.easeOutQuart: return 1f - (1f - t) * (1f - t) * (1f - t) * (1f - t);
            default: return t;
        }
    }

    // Advances by dt; true when finished.
    internal bool Step(float dt)
    {
        if (delay > 0f) { delay -= dt; if (delay > 0f) return false; dt = -delay; delay = 0f; }
        if (!started) { started = true; if (getFrom != null) from = getFrom(); }
        passed += dt;
        float t = passed + 1e-5f < time ? passed / time : 1f;   // the epsilon absorbs float drift of summed frame steps
        float k = Ease(ease, back ? 1f - t : t);
        apply?.Invoke(new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k));
        if (t < 1f) return false;
        if (loops == 0) return true;
        passed = 0f;
        if (back && loops > 0) loops--;
        back = !back;
        return loops == 0;
    }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LeanTween()
    {
        Engine.AfterUpdate += Tick;
        Engine.OnReset += () => tweens.Clear();
    }

    static void Tick()
    {
        foreach (LTDescr d in tweens.ToArray())
        {
            if (!tweens.Contains(d)) continue;   // cancelled by an earlier completion action
            if (d.hasTarget && d.target == null) { tweens.Remove(d); continue; }
            try
            {
                if (!d.Step(Time.deltaTime)) continue;
                tweens.Remove(d);
                d.onComplete?.Invoke();
            }
            catch (Exception e) { tweens.Remove(d); Engine.LastException = e; Debug.LogException(e); }   // logged, as Unity does
        }
    }

    static LTDescr Add(GameObject target, float time, Vector3 to, Func<Vector3> from, Action<Vector3> apply)
    {
        var d = new LTDescr { target = target, hasTarget = target != null, time = time, to = to, getFrom = from, apply = apply };
        tweens.Add(d);
        return d;
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, to, () => t.localScale, v => t.localScale = v);
    }
    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, to, () => t.position, v => t.position = v);
    }
    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, to, () => t.localPosition, v => t.localPosition = v);
    }
    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, new Vector3(to, 0f, 0f), () => new Vector3(t.localPosition.y, 0f, 0f),
            v => t.localPosition = new Vector3(t.localPosition.x, v.x, t.localPosition.z));
    }
    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return Add(null, delayTime, Vector3.zero, null, null).setOnComplete(callback);
    }
    public static void cancel(GameObject gameObject)
    {
        tweens.RemoveAll(d => d.hasTarget && ReferenceEquals(d.target, gameObject));
    }
}
