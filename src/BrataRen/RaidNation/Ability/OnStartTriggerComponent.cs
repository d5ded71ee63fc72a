/*
 * Game-context component holding ability trigger data for the start trigger.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Ability
{
    [Game]
    public class OnStartTriggerComponent : IComponent
    {
        public AbilityTriggerData effects;
    }
}
