/*
 * Per-frame list of deactivated effects flagged willBeRemoved, emptied by EffectSystem.Cleanup.
 */
using System.Collections.Generic;
using Entitas;

namespace BrataRen.RaidNation.Effect
{
    using Entitas.CodeGeneration.Attributes;

    [Game]
    [Event(true)]
    public class EffectRemovedComponent : IComponent
    {
        public List<EffectEntity> effects;
    }

}
