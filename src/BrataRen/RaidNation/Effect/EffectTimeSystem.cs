/*
 * Advances the timers of active effects that are not yet deactivated by the frame's delta time.
 * Each such effect is flagged as executing and deactivated once its timer reaches its duration.
 */
namespace BrataRen.RaidNation.Effect
{
    using Entitas;
    
    public class EffectTimeSystem : Entitas.IInitializeSystem, Entitas.IExecuteSystem
    {
        private EffectContext effectContext;

        private IGroup<EffectEntity> effectGroup;

        public EffectTimeSystem(Contexts contexts)
        {
            effectContext = contexts.effect;
        }

        public void Initialize()
        {
            // Excluding deactivated effects stops their timers once they expire.
            effectGroup = effectContext.GetGroup(EffectMatcher.AllOf(EffectMatcher.EffectTimer, EffectMatcher.EffectActivated)
                .NoneOf(EffectMatcher.EffectDeactivated));
        }

        public void Execute()
        {
            EffectEntity[] effectEntities = effectGroup.GetEntities();
            foreach (var effectEntity in effectEntities)
            {
                effectEntity.isEffectExecuting = true;
                effectEntity.effectTimer.current += BrataRen.RaidNation.Services.GameServices.Time.DeltaTime;
                // With duration 3 and steps of 0.5, the sixth frame reaches 3.0 and deactivates
                // the effect; the executing flag is still set on that frame.
                if (effectEntity.effectTimer.current >= effectEntity.effectTimer.duration)
                {
                    effectEntity.isEffectDeactivated = true;
                }
            }
        }
    }
}
