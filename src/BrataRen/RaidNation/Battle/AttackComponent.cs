/*
 * Flag requesting one attack, cleared by the melee and ranged attack systems; it raises a self
 * event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game, Event(EventTarget.Self)]
    public class AttackComponent : IComponent
    {
    }
}
