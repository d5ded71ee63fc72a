/*
 * Game-entity flag for burning, with added and removed listeners bound to the entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Effect
{
    [Game]
    [Event(true)]
    [Event(true, EventType.Removed)]
    public class BurningComponent : IComponent
    {
    }

}
