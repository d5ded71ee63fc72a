using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Self events: listeners sit on the player entity that carries the flag.
/// </summary>
[Player, Event(true), Event(true, EventType.Removed)]
public class AutoBattleEnabledComponent : IComponent
{
}
