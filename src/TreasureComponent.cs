/*
 * Player-context amount and timer, with Any-target events on add and removal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Player, Event(false), Event(false, EventType.Removed)]
public class TreasureComponent : IComponent
{
    public double amount;
    public float timer;
}
