/*
 * Game component pairing a remaining and a total time, with Self events on add and on removal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(EventTarget.Self), Event(EventTarget.Self, EventType.Removed)]
public class RemainingTimeComponent : IComponent
{
    public float value;
    public float total;
}
