/*
 * Unique flag on the held entity; adding or removing it raises entity-bound events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
[Event(true)]
[Unique]
[Event(true, EventType.Removed)]
public class PickUpComponent : IComponent
{}
