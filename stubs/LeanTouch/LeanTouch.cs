// Stand-in for Lean Touch (namespace Lean.Touch) driven by a mouse: each frame, before Update, the stand-in's
// mouse state (Input.GetMouseButton(0), Input.mousePosition) becomes one finger, raising OnFingerDown on the
// press frame, OnFingerSet on every frame it is held (the press frame included) and OnFingerUp on the release
// frame. The frame hook is registered the first time anything subscribes to these events. World positions use
// Camera.main's orthographic screen-to-world conversion. IsOverGui is false unless LeanTouch.GuiCheck says
// otherwise (nothing here raycasts the UI).
using System;
using UnityEngine;

namespace Lean.Touch
{
    public class LeanFinger
    {
        public bool Set, LastSet;
        public Vector2 StartScreenPosition, LastScreenPosition, ScreenPosition;

        public bool Down { get { return Set && !LastSet; } }
        public bool Up { get { return !Set && LastSet; } }
        public bool IsOverGui { get { return LeanTouch.GuiCheck != null && LeanTouch.GuiCheck(ScreenPosition); } }

        static Vector3 ToWorld(Vector2 screen) { return Camera.main.ScreenToWorldPoint(screen); }
        public Vector3 GetWorldPosition() { return ToWorld(ScreenPosition); }
        public Vector3 GetStartWorldPosition() { return ToWorld(StartScreenPosition); }
        public Vector3 GetWorldDelta() { return GetWorldPosition() - ToWorld(LastScreenPosition); }
    }

    public class LeanTouch : MonoBehaviour
    {
        static Action<LeanFinger> down, set, up;
        static LeanFinger finger;
        // Whether a screen position is over the UI (LeanFinger.IsOverGui); null = never.
        public static Func<Vector2, bool> GuiCheck;

        static LeanTouch()
        {
            Engine.BeforeUpdate += Tick;
            Engine.OnReset += () => finger = null;
        }

        public static event Action<LeanFinger> OnFingerDown { add { down += value; } remove { down -= value; } }
        public static event Action<LeanFinger> OnFingerSet { add { set += value; } remove { set -= value; } }
        public static event Action<LeanFinger> OnFingerUp { add { up += value; } remove { up -= value; } }

        static void Tick()
        {
            bool pressed = Input.GetMouseButton(0);
            if (finger == null && !pressed) return;
            Vector2 pos = Input.mousePosition;
            if (finger == null) finger = new LeanFinger { StartScreenPosition = pos, LastScreenPosition = pos, ScreenPosition = pos };
            finger.LastSet = finger.Set;
            finger.Set = pressed;
            finger.LastScreenPosition = finger.ScreenPosition;
            finger.ScreenPosition = pos;
            LeanFinger f = finger;
            if (f.Down) Raise(down, f);
            if (f.Set) Raise(set, f);
            if (f.Up) { finger = null; Raise(up, f); }
        }

        static void Raise(Action<LeanFinger> handlers, LeanFinger f)
        {
            if (handlers == null) return;
            foreach (Action<LeanFinger> h in handlers.GetInvocationList())
            {
                try { h(f); }
                catch (Exception e) { Engine.LastException = e; Debug.LogException(e); }   // logged, as Unity does
            }
        }
    }
}
