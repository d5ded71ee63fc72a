using UnityEngine;

namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    public class TeleportEffectSystem : EffectSystem
    {
        public TeleportEffectSystem(Contexts contexts) : base(contexts)
        {
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.Teleport;
        }

        /// <summary>
        /// Puts the unit at once "distance" forward, toward the enemy side (negative goes back);
        /// the effect then ends. Dead units stay where they fell.
        /// </summary>
        protected override void OnAdded(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;

            if (!effectEntity.teleport.isTeleported && !effectedEntity.isDead)
            {
                float distance = effectEntity.GetParameter<float>("distance", true);
                Vector2 position = EffectUnitHelper.GetPosition(effectedEntity);
                position.x += EffectUnitHelper.Forward(effectedEntity) * distance;
                EffectUnitHelper.SetPosition(effectedEntity, position);
                effectEntity.teleport.isTeleported = true;
            }

            effectEntity.isEffectDeactivated = true;
        }
    }
}
