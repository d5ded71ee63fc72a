/// <summary>
/// Extends the Entitas entity with typed accessors for the six input components, each addressed by
/// its index from InputComponentsLookup. FingerDown, FingerSet and FingerUp carry a LeanFinger and
/// FingerPinch carries a float; each of these four gets a getter that casts the stored component, a
/// has-check, and Add, Replace and Remove methods. InputDestroy and OnGUI appear as boolean flags
/// whose getter tests for presence and whose setter adds or removes the component.
/// </summary>
public sealed class InputEntity : Entitas.Entity {
    public FingerDownComponent fingerDown { get { return (FingerDownComponent)GetComponent(InputComponentsLookup.FingerDown); } }
    public bool hasFingerDown { get { return HasComponent(InputComponentsLookup.FingerDown); } }

    public void AddFingerDown(Lean.Touch.LeanFinger newFinger) { 
        var index = InputComponentsLookup.FingerDown; 
// The finger is assigned before AddComponent, so the component is complete when the entity
// receives it; FingerSet and FingerUp below follow the same create, fill and add order.
var component = (FingerDownComponent)CreateComponent(index, typeof(FingerDownComponent)); 
 component.finger = newFinger; 
        AddComponent(index, component); 
    }

    /// <summary>
    /// Replace builds a new component through CreateComponent instead of writing into the one
    /// already attached, then hands it to ReplaceComponent under the same index.
    /// </summary>
    public void ReplaceFingerDown(Lean.Touch.LeanFinger newFinger) { 
        var index = InputComponentsLookup.FingerDown; 
var component = (FingerDownComponent)CreateComponent(index, typeof(FingerDownComponent)); 
 component.finger = newFinger; 
        ReplaceComponent(index, component); 
    }

    public void RemoveFingerDown() { 
        RemoveComponent(InputComponentsLookup.FingerDown); 
    }


    public FingerPinchComponent fingerPinch { get { return (FingerPinchComponent)GetComponent(InputComponentsLookup.FingerPinch); } }
    public bool hasFingerPinch { get { return HasComponent(InputComponentsLookup.FingerPinch); } }

    /// <summary>
    /// Unlike the other three value components, FingerPinch stores a float difference rather than a
    /// LeanFinger.
    /// </summary>
    public void AddFingerPinch(float newDiff) { 
        var index = InputComponentsLookup.FingerPinch; 
var component = (FingerPinchComponent)CreateComponent(index, typeof(FingerPinchComponent)); 
 component.diff = newDiff; 
        AddComponent(index, component); 
    }

    public void ReplaceFingerPinch(float newDiff) { 
        var index = InputComponentsLookup.FingerPinch; 
var component = (FingerPinchComponent)CreateComponent(index, typeof(FingerPinchComponent)); 
 component.diff = newDiff; 
        ReplaceComponent(index, component); 
    }

    public void RemoveFingerPinch() { 
        RemoveComponent(InputComponentsLookup.FingerPinch); 
    }


    public FingerSetComponent fingerSet { get { return (FingerSetComponent)GetComponent(InputComponentsLookup.FingerSet); } }
    public bool hasFingerSet { get { return HasComponent(InputComponentsLookup.FingerSet); } }

    public void AddFingerSet(Lean.Touch.LeanFinger newFinger) { 
        var index = InputComponentsLookup.FingerSet; 
var component = (FingerSetComponent)CreateComponent(index, typeof(FingerSetComponent)); 
 component.finger = newFinger; 
        AddComponent(index, component); 
    }

    public void ReplaceFingerSet(Lean.Touch.LeanFinger newFinger) { 
        var index = InputComponentsLookup.FingerSet; 
var component = (FingerSetComponent)CreateComponent(index, typeof(FingerSetComponent)); 
 component.finger = newFinger; 
        ReplaceComponent(index, component); 
    }

    public void RemoveFingerSet() { 
        RemoveComponent(InputComponentsLookup.FingerSet); 
    }


    public FingerUpComponent fingerUp { get { return (FingerUpComponent)GetComponent(InputComponentsLookup.FingerUp); } }
    public bool hasFingerUp { get { return HasComponent(InputComponentsLookup.FingerUp); } }

    public void AddFingerUp(Lean.Touch.LeanFinger newFinger) { 
        var index = InputComponentsLookup.FingerUp; 
var component = (FingerUpComponent)CreateComponent(index, typeof(FingerUpComponent)); 
 component.finger = newFinger; 
        AddComponent(index, component); 
    }

    public void ReplaceFingerUp(Lean.Touch.LeanFinger newFinger) { 
        var index = InputComponentsLookup.FingerUp; 
var component = (FingerUpComponent)CreateComponent(index, typeof(FingerUpComponent)); 
 component.finger = newFinger; 
        ReplaceComponent(index, component); 
    }

    public void RemoveFingerUp() { 
        RemoveComponent(InputComponentsLookup.FingerUp); 
    }


    /// <summary>
    /// A single instance shared by every InputEntity, used only when the component pool for this
    /// index is empty.
    /// </summary>
    static readonly InputDestroyComponent inputDestroyComponent = new InputDestroyComponent();

    public bool isInputDestroy {
        get { return HasComponent(InputComponentsLookup.InputDestroy); }
        set {
            // Setting the current value does nothing, so assigning true twice never adds the
            // component twice. Setting true takes a pooled instance when the pool holds one and
            // the shared instance otherwise; setting false removes the component by index.
            if (value != isInputDestroy) { var index = InputComponentsLookup.InputDestroy; if (value) { var componentPool = GetComponentPool(index); var component = (componentPool.Count > 0) ? componentPool.Pop() : inputDestroyComponent ; AddComponent(index, component); } else { RemoveComponent(index); } }
        }
    }

    /// <summary>
    /// Shared fallback instance for the OnGUI flag, used in the same way as inputDestroyComponent.
    /// </summary>
    static readonly OnGUIComponent onGUIComponent = new OnGUIComponent();

    public bool isOnGUI {
        get { return HasComponent(InputComponentsLookup.OnGUI); }
        set {
            // Same change-only add or remove as isInputDestroy, keyed by the OnGUI index.
            if (value != isOnGUI) { var index = InputComponentsLookup.OnGUI; if (value) { var componentPool = GetComponentPool(index); var component = (componentPool.Count > 0) ? componentPool.Pop() : onGUIComponent ; AddComponent(index, component); } else { RemoveComponent(index); } }
        }
    }
}
