/*
 * Count of living members in a group; HealthSystem decrements it on each death.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation
{
    [Game]
    public class BattleGroupComponent : IComponent
    {
        public int aliveAmount;
    }
}
