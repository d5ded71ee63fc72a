/*
 * Unique game component holding per-battle tallies: killed enemy units, trophies removed at match
 * start, and gold collected.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game, Unique]
    public class BattleSessionComponent : IComponent
    {
        public BattleSessionData data;
    }

    public class BattleSessionData
    {
        public int amountOfKilledEnemyUnits;
        public double removedTrophies;
        public int collectedGold;
    }
}
