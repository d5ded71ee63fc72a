/*
 * Links a game entity to its effect entity, with self events on add, replace and removal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Effect
{
    [Game, Event(EventTarget.Self), Event(EventTarget.Self, EventType.Removed)]
    public class PoisonedComponent : IComponent
    {
        public EffectEntity effectEntity;
    }
}
