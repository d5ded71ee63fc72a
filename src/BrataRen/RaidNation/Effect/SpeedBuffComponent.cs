/*
 * Effect-context speed change given as a multiplier and an addition.
 */
using Entitas;

namespace BrataRen.RaidNation.Effect
{
    [Effect]
    public class SpeedBuffComponent : IComponent
    {
        public float multiplier;
        public float addition;
    }
}
