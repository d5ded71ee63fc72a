/*
 * Per-frame list of effects newly applied to a game entity, emptied by EffectSystem.Cleanup.
 */
using System.Collections.Generic;
using Entitas;

namespace BrataRen.RaidNation.Effect
{
    using Entitas.CodeGeneration.Attributes;

    [Game]
    [Event(true)]
    public class EffectAddedComponent : IComponent
    {
        public List<EffectEntity> effects;
    }

}
