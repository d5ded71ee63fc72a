/*
 * Unique game-context record of the player's current arena. Listeners of any entity are told when
 * it changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique, Event(EventTarget.Any)]
public class ArenaComponent : IComponent
{
    public string currentId;
    public int currentLevel;
    public int requiredTrophyForNextLevel;
}
