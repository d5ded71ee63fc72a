/*
 * Game-context list of effect data, raising a self event whenever it is added or replaced.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Ability
{
    [Game, Event(EventTarget.Self)]
    public class ExecutedEffectsComponent : IComponent
    {
        public List<EffectData> data;
    }
}
