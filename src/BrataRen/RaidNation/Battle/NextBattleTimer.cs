/*
 * Float timer value with any-entity events on add, replace and removal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game, Event(EventTarget.Any), Event(EventTarget.Any, EventType.Removed)]
    public class NextBattleTimer : IComponent
    {
        public float value;
    }
}
