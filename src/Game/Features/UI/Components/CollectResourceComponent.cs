/*
 * Unique game component holding a resource type and an amount, with events on add and on removal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Game.Features.UI.Components
{
    [Game, Unique, Event(false), Event(false, EventType.Removed)]
    public class CollectResourceComponent : IComponent
    {
        public string resourceType;
        public int amount;
    }
}
