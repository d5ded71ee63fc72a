/*
 * Unique game component recording the battle result; BattleEndCheckSystem sets it, and its removal
 * triggers CompleteBattleSystem.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game]
    [Event(false)]
    [Unique]
    public class BattleCompletedComponent : IComponent
    {
        public bool isWin;
    }
}
