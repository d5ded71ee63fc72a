/*
 * Flag with self events on add and removal; a stun clears it on the stunned unit.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game, Event(EventTarget.Self), Event(EventTarget.Self, EventType.Removed)]
    public class AttackingComponent : IComponent
    {
    }
}
