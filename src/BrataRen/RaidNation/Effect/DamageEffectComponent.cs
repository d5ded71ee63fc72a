/*
 * Marker component on effect entities, with no fields of its own.
 */
using Entitas;

namespace BrataRen.RaidNation.Effect
{
    [Effect]
    public class DamageEffectComponent : IComponent
    {
    }

}
