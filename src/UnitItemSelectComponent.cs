/*
 * Unique Game component holding one unit id, with Any-target events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique, Event(EventTarget.Any)]
public class UnitItemSelectComponent : IComponent
{
    public string unitUid;
}
