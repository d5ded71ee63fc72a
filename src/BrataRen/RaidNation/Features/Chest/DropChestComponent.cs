/*
 * Field-less game-context flag with an Entitas event attribute for listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Features.Chest
{
    [Game, Event(true)]
    public class DropChestComponent : IComponent
    {
    }
}
