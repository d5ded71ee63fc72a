/*
 * Unique game-context record of the opponent's name, both army strings and the battle start time.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game, Unique]
    public class BattleInfoComponent : IComponent
    {
        public string opponentName;
        public string userArmy;
        public string opponentArmy;
        public float battleStartTime;
    }
}
