/// <summary>
/// Gives each input component a fixed index from 0 to 5 and lists their names and types in that
/// same order, so entry i of both arrays matches the constant equal to i.
/// </summary>
public static class InputComponentsLookup {

    public const int FingerDown = 0;
    public const int FingerPinch = 1;
    public const int FingerSet = 2;
    public const int FingerUp = 3;
    public const int InputDestroy = 4;
    public const int OnGUI = 5;

    /// <summary>
    /// One past the highest index; both arrays hold exactly six entries.
    /// </summary>
    public const int TotalComponents = 6;

    public static readonly string[] componentNames = {
        "FingerDown",
        "FingerPinch",
        "FingerSet",
        "FingerUp",
        "InputDestroy",
        "OnGUI"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(FingerDownComponent),
        typeof(FingerPinchComponent),
        typeof(FingerSetComponent),
        typeof(FingerUpComponent),
        typeof(InputDestroyComponent),
        typeof(OnGUIComponent)
    };
}
