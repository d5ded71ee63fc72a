/*
 * Game-entity list of its effects; EffectSystem removes entries and drops the component when the
 * list is empty.
 */
namespace BrataRen.RaidNation.Effect
{
    using Entitas;
    using System.Collections.Generic;
    
    [Game]
    public class EffectsComponent : IComponent
    {
        public List<EffectEntity> effectEntities;
    }

}
