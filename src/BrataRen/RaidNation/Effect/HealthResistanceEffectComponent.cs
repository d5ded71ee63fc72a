/*
 * Effect-context component holding one float resistance value for an effect.
 */
using Entitas;

namespace BrataRen.RaidNation.Effect
{
    [Effect]
    public class HealthResistanceEffectComponent : IComponent
    {
        public float resistance;
    }
}
