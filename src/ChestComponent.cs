/*
 * Chest data: indexed type, gold held and dropped flag, with add and removal events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(false), Event(false, EventType.Removed)]
public class ChestComponent : IComponent
{
    [EntityIndex]
    public string type;
    public int goldAmount;
    public bool isDropped;
}
