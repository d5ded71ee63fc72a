using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation
{
    /// <summary>
    /// Empty player-context component marked for Entitas event generation with Event(false).
    /// </summary>
    [Player, Event(false)]
    public class TreasureReadyComponent : IComponent
    {
    }
}
