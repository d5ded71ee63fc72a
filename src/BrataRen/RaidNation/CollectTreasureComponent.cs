/*
 * Player-context flag component with no data, marking treasure collection.
 */
using Entitas;

namespace BrataRen.RaidNation
{
    [Player]
    public class CollectTreasureComponent : IComponent
    {
    }
}
