/*
 * Flag component on game entities; it carries no data.
 */
using Entitas;

namespace Game.Features.Move.Component
{
    [Game]
    public class TapableComponent : IComponent
    {
    }
}
