/*
 * Unique Game component: a unit id and equipment-tab toggle, with Any events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique, Event(EventTarget.Any)]
public class UnitInfoSelectComponent : IComponent
{
    public string unitUid;
    public bool equipmentTabEnable;
}
