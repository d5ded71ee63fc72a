/*
 * Input-context component holding one float, diff, and no finger reference.
 */
using Entitas;

[Input]
public class FingerPinchComponent : IComponent
{
    public float diff;
}
