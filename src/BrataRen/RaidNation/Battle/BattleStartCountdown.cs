/*
 * Game component holding the countdown timer before a battle starts; events fire when it is added
 * and when it is removed.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game, Event(EventTarget.Any, EventType.Removed), Event(target: EventTarget.Any)]
    public class BattleStartCountdown : IComponent
    {
        public float timer;
    }
}
