/*
 * Turns Lean Touch callbacks into input entities for one finger at a time. The first finger down
 * is tracked, and its down, held and up events each create a fresh input entity flagged with
 * whether the finger is over the GUI. Other fingers are ignored until the tracked one lifts.
 */
using UnityEngine;

using Lean.Touch;

using BrataRen.Prototype;

public class InputController : MonoBehaviour
{
    LeanFinger inputFinger;
    bool isFingerDown;

    void OnEnable()
    {
        LeanTouch.OnFingerDown += OnFingerDown;
        LeanTouch.OnFingerUp += OnFingerUp;
        LeanTouch.OnFingerSet += OnFingerSet;
    }

    void OnDisable()
    {
        LeanTouch.OnFingerDown -= OnFingerDown;
        LeanTouch.OnFingerUp -= OnFingerUp;
        LeanTouch.OnFingerSet -= OnFingerSet;  
    }

    void OnDestroy()
    {
        // Removing a handler that is no longer attached is a no-op for C# events, so unsubscribing
        // here after OnDisable is harmless.
        LeanTouch.OnFingerDown -= OnFingerDown;
        LeanTouch.OnFingerUp -= OnFingerUp;
        LeanTouch.OnFingerSet -= OnFingerSet;  
    }

    void OnFingerDown(LeanFinger finger)
    {
        // A second finger is ignored while one is tracked.
        if (inputFinger != null) return;

        inputFinger = finger;
        var e = CreateInputEntity(finger);
        e.AddFingerDown(finger);
    }

    void OnFingerUp(LeanFinger finger)
    {
        if (finger != inputFinger) return;

        var e = CreateInputEntity(finger);
        e.AddFingerUp(finger);
        // Cleared after the up entity is created so the next touch can be tracked.
        inputFinger = null;
    }
    void OnFingerSet(LeanFinger finger)
    {
        if (finger != inputFinger) return;

        var e = CreateInputEntity(finger);
        e.AddFingerSet(finger);
    }

    InputEntity CreateInputEntity(LeanFinger finger)
    {
        var e = Contexts.sharedInstance.input.CreateEntity();
        e.isOnGUI = finger.IsOverGui;

        return e;
    }
}
