/*
 * Unique Ui flag; adding or removing it notifies every listener entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique, Event(false), Event(false, EventType.Removed)]
public class DropHereUiComponent : IComponent
{
}
