/*
 * Effect-context component holding a base rate and a current rate as floats.
 */
using Entitas;

namespace BrataRen.RaidNation.Effect
{
    [Effect]
    public class PoisonComponent : IComponent
    {
        public float baseRate;
        public float rate;
    }
}
