/*
 * Points a unit at its battle group entity, whose alive count drops when the unit dies.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation
{
    [Game]
    public class BattleGroupMemberComponent : IComponent
    {
        public GameEntity groupEntity;
    }
}
