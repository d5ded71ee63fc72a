/*
 * Flag, set by EffectTimeSystem, that lets EffectSystem call OnExecute.
 */
using Entitas;

namespace BrataRen.RaidNation.Effect
{
    [Effect]
    public class EffectExecutingComponent : IComponent
    {
    }

}
