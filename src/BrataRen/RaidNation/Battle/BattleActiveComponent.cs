/*
 * Unique game-context flag: at most one entity in the game context holds it at a time.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game, Unique]
    public class BattleActiveComponent : IComponent
    {
    }
}
