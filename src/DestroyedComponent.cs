/*
 * Game flag whose addition notifies listeners registered on that same entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(EventTarget.Self)]
public class DestroyedComponent : IComponent
{
}
