/*
 * Flag an effect needs before EffectSystem groups pick it up.
 */
namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    [Effect]
    public class EffectActivatedComponent : IComponent
    {
    }

}
