/*
 * Flag that makes EffectSystem call OnRemoved and then destroy the effect.
 */
namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    [Effect]
    public class EffectDeactivatedComponent : IComponent
    {
    }

}
