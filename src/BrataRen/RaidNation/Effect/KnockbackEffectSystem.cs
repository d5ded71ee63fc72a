using BrataRen.RaidNation.Services;
using UnityEngine;

namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    public class KnockbackEffectSystem : EffectSystem
    {
        public KnockbackEffectSystem(Contexts contexts) : base(contexts)
        {
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.Knockback;
        }

        /// <summary>
        /// A "force" value is required: the speed, in units per second, at which the unit is
        /// pushed away from the effector while the effect lasts. It cannot walk meanwhile. A unit
        /// knocking itself back is pushed back toward its own side.
        /// </summary>
        protected override void OnAdded(EffectEntity effectEntity)
        {
            GameEntity effectorEntity = effectEntity.effect.effectorEntity;
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;

            Vector2 direction = EffectUnitHelper.GetPosition(effectedEntity) - EffectUnitHelper.GetPosition(effectorEntity);
            if (effectorEntity == effectedEntity || direction.sqrMagnitude < 0.0001f)
            {
                direction = new Vector2(-EffectUnitHelper.Forward(effectedEntity), 0f);
            }

            effectEntity.knockback.force = effectEntity.GetParameter<float>("force", true);
            effectEntity.knockback.baseDirection = direction.normalized;

            EffectUnitHelper.BlockMovement(effectedEntity);
        }

        protected override void OnExecute(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            if (effectedEntity.isDead) return;

            Vector2 position = EffectUnitHelper.GetPosition(effectedEntity);
            position += effectEntity.knockback.baseDirection * effectEntity.knockback.force * GameServices.Time.DeltaTime;
            EffectUnitHelper.SetPosition(effectedEntity, position);
        }

        protected override void OnRemoved(EffectEntity effectEntity)
        {
            EffectUnitHelper.UnblockMovement(effectEntity.effect.effectedEntity);
        }
    }
}
