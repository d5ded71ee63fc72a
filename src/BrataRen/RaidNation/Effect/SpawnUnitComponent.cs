/*
 * Effect-context flag component with no data, marking a unit spawn effect.
 */
using Entitas;

namespace BrataRen.RaidNation.Effect
{
    [Effect]
    public class SpawnUnitComponent : IComponent
    {
    }
}
