using UnityEngine;

namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    public class MoveEffectSystem : EffectSystem
    {
        public MoveEffectSystem(Contexts contexts) : base(contexts)
        {
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.MoveEffect;
        }

        /// <summary>
        /// Carries the unit from its place to the effect's "to" point over the effect's duration,
        /// flying, so it neither walks nor collides on the way. With a "distance" value the point
        /// is that far forward instead, toward the enemy side.
        /// </summary>
        protected override void OnAdded(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;

            Vector2 from = EffectUnitHelper.GetPosition(effectedEntity);
            effectEntity.moveEffect.from = from;
            if (effectEntity.HasParameter("distance"))
            {
                float distance = EffectUnitHelper.Forward(effectedEntity) * effectEntity.GetParameter<float>("distance");
                effectEntity.moveEffect.to = from + new Vector2(distance, 0f);
            }

            effectedEntity.isFlying = true;
            EffectUnitHelper.BlockMovement(effectedEntity);
        }

        protected override void OnExecute(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            float duration = effectEntity.effectTimer.duration;
            float progress = duration > 0f ? Mathf.Clamp01(effectEntity.effectTimer.current / duration) : 1f;
            EffectUnitHelper.SetPosition(effectedEntity, Vector2.Lerp(effectEntity.moveEffect.from, effectEntity.moveEffect.to, progress));
        }

        /// <summary>
        /// Ending early, e.g. by death, leaves the unit where it is.
        /// </summary>
        protected override void OnRemoved(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            if (!effectedEntity.isDead && (!effectEntity.hasEffectTimer || effectEntity.effectTimer.current >= effectEntity.effectTimer.duration))
            {
                EffectUnitHelper.SetPosition(effectedEntity, effectEntity.moveEffect.to);
            }

            effectedEntity.isFlying = false;
            EffectUnitHelper.UnblockMovement(effectedEntity);
        }
    }
}
