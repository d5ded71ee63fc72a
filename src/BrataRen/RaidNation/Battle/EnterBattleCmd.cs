/*
 * Unique flag component that requests a battle; its presence starts the match search.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game, Unique]
    public class EnterBattleCmd : IComponent
    {
    }
}
