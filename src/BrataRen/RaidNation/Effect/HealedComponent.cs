/*
 * Game-context flag component raising a self event when it is added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Effect
{
    [Game, Event(EventTarget.Self)]
    public class HealedComponent : IComponent
    {
    }
}
