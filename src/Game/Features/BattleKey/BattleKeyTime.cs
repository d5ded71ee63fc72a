using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Game.Features.BattleKey
{
    /// <summary>
    /// Any-target event, so listeners anywhere receive the timer updates.
    /// </summary>
    [Event(EventTarget.Any), Player, Unique]
    public class BattleKeyTime : IComponent
    {
        public float time;
    }
}
