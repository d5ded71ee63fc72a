/*
 * Input-context component with one Lean Touch finger field, matching FingerDown and FingerSet.
 */
using Entitas;

[Input]
public class FingerUpComponent : IComponent
{
    public Lean.Touch.LeanFinger finger;
}
