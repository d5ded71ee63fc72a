/*
 * Effect lifetime: EffectTimeSystem adds frame time to current and deactivates the effect once
 * current reaches duration.
 */
namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    [Effect]
    public class EffectTimerComponent : IComponent
    {
        public float duration;
        public float current;
    }

}
