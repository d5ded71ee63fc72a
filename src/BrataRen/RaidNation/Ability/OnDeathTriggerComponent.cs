/*
 * Ability trigger data that HealthSystem fires when this entity's health reaches zero.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Ability
{
    [Game]
    public class OnDeathTriggerComponent : IComponent
    {
        public AbilityTriggerData effects;
    }
}
