/*
 * Game-context component holding ability trigger data for the passive trigger.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Ability
{
    [Game]
    public class OnPassiveTriggerComponent : IComponent
    {
        public AbilityTriggerData effects;
    }
}
