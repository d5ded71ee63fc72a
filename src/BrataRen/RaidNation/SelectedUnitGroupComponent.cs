/*
 * Unique game flag for the selected unit group, with entity-bound events on add and removal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation
{
    [Game]
    [Event(true)]
    [Event(true, EventType.Removed)]
    [Unique]
    public class SelectedUnitGroupComponent : IComponent
    {}
}
