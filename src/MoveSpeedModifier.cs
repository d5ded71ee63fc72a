/*
 * MoveSystem turns base speed into multiplier * speed + add.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
[Event(true)]
[Event(true, EventType.Removed)]
public class MoveSpeedModifier : IComponent
{
    public float multiplier;
    public float add;
}
