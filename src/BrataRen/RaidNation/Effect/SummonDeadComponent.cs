/*
 * Effect-context flag component with no data, marking a summon dead effect.
 */
using Entitas;

namespace BrataRen.RaidNation.Effect
{
    [Effect]
    public class SummonDeadComponent : IComponent
    {
    }
}
