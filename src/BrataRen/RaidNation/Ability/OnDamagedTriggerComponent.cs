/*
 * Ability trigger data that HealthSystem fires whenever this entity takes damage.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Ability
{
    [Game]
    public class OnDamagedTriggerComponent : IComponent
    {
        public AbilityTriggerData effects;
    }
}
