/*
 * Player-context integer XP, with Any-target add events (false means Any).
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Player, Event(false)]
public class XPComponent : IComponent
{
    public int value;
}
