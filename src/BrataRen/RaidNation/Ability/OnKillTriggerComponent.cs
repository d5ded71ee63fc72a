/*
 * Ability trigger data that HealthSystem fires on the killer when its last hit kills.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Ability
{
    [Game]
    public class OnKillTriggerComponent : IComponent
    {
        public AbilityTriggerData effects;
    }
}
