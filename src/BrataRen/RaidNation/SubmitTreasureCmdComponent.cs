/*
 * Empty player-context component; having it on an entity is the whole signal.
 */
using Entitas;

namespace BrataRen.RaidNation
{
    [Player]
    public class SubmitTreasureCmdComponent : IComponent
    {
    }
}
