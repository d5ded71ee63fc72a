/// <summary>
/// Holds one cached all-of matcher per Input component index. Finger matchers are combined
/// with AllOf(...).NoneOf(InputDestroy) by the input systems.
/// </summary>
public sealed class InputMatcher {

    /// <summary>
    /// Starts null; the FingerDown getter fills it on first read and returns that same instance on
    /// every later read.
    /// </summary>
    static Entitas.IMatcher<InputEntity> _matcherFingerDown;

    public static Entitas.IMatcher<InputEntity> FingerDown {
        get {
            if (_matcherFingerDown == null) {
                // AllOf yields the interface type; casting to Matcher<InputEntity> exposes
                // componentNames, which the interface does not offer.
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.FingerDown);
                // Attaching the Input names lets the matcher print component names instead of raw
                // indices in its text form.
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherFingerDown = matcher;
            }

            return _matcherFingerDown;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherFingerPinch;

    /// <summary>
    /// Selects entities holding the FingerPinch component, built and cached the same way as
    /// FingerDown.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> FingerPinch {
        get {
            if (_matcherFingerPinch == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.FingerPinch);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherFingerPinch = matcher;
            }

            return _matcherFingerPinch;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherFingerSet;

    /// <summary>
    /// FingerSet matcher; the null check runs on every read, so after the first call a read costs
    /// one field comparison.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> FingerSet {
        get {
            if (_matcherFingerSet == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.FingerSet);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherFingerSet = matcher;
            }

            return _matcherFingerSet;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherFingerUp;

    /// <summary>
    /// FingerUp matcher; like the other finger matchers it can be passed to AllOf together with
    /// NoneOf to exclude entities marked for destruction.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> FingerUp {
        get {
            if (_matcherFingerUp == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.FingerUp);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherFingerUp = matcher;
            }

            return _matcherFingerUp;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputDestroy;

    /// <summary>
    /// Used on its own it gathers the entities carrying InputDestroy; passed into NoneOf it
    /// excludes those entities instead.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputDestroy {
        get {
            if (_matcherInputDestroy == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputDestroy);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputDestroy = matcher;
            }

            return _matcherInputDestroy;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherOnGUI;

    /// <summary>
    /// Matches Input entities that carry OnGUIComponent, the fieldless flag of that name.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> OnGUI {
        get {
            if (_matcherOnGUI == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.OnGUI);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherOnGUI = matcher;
            }

            return _matcherOnGUI;
        }
    }

    /// <summary>
    /// Builds an all-of matcher over raw indices; it is created anew on every call and has no
    /// component names attached.
    /// </summary>
    public static Entitas.IAllOfMatcher<InputEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<InputEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines single-component matchers; NoneOf can be chained on the result.
    /// </summary>
    public static Entitas.IAllOfMatcher<InputEntity> AllOf(params Entitas.IMatcher<InputEntity>[] matchers) {
        return Entitas.Matcher<InputEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches an entity that holds at least one of the listed indices; a new matcher is built on
    /// each call.
    /// </summary>
    public static Entitas.IAnyOfMatcher<InputEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<InputEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Collects the indices of all given matchers into one any-of set, e.g. AnyOf(FingerDown,
    /// FingerUp) accepts an entity with either finger component.
    /// </summary>
    public static Entitas.IAnyOfMatcher<InputEntity> AnyOf(params Entitas.IMatcher<InputEntity>[] matchers) {
        return Entitas.Matcher<InputEntity>.AnyOf(matchers);
    }
}
