/*
 * Holds a Lean Touch finger in the Input context, the same shape as FingerDown.
 */
using Entitas;

[Input]
public class FingerSetComponent : IComponent
{
    public Lean.Touch.LeanFinger finger;
}
