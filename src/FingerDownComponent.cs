/*
 * Input-context component that carries a single Lean Touch finger reference.
 */
using Entitas;

[Input]
public class FingerDownComponent : IComponent
{
    public Lean.Touch.LeanFinger finger;
}
