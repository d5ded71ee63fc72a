/*
 * Game-context component holding ability trigger data for the on-attack trigger.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Ability
{
    [Game]
    public class OnAttackTriggerComponent : IComponent
    {
        public AbilityTriggerData effects;
    }
}
