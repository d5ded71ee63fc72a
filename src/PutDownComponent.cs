/*
 * Unique one-frame flag set on drop; PutDownSystem clears it during cleanup.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
[Event(false)]
[Unique]
public class PutDownComponent : IComponent
{}
