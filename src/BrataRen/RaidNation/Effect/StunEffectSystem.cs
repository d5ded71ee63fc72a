/*
 * EffectSystem that matches stun effect entities and pairs its calls: OnAdded blocks movement and
 * attacking on the affected game entity, and OnRemoved unblocks both, so each unblock balances an
 * earlier block.
 */
namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    public class StunEffectSystem : EffectSystem
    {
        public StunEffectSystem(Contexts contexts) : base(contexts)
        {
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.StunEffect;
        }

        /// <summary>
        /// The stunned unit neither moves nor attacks until the effect ends. The block counts let
        /// several stuns overlap.
        /// </summary>
        protected override void OnAdded(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            EffectUnitHelper.BlockMovement(effectedEntity);
            EffectUnitHelper.BlockAttacking(effectedEntity);
            // Attacking is cleared here and is not restored in OnRemoved.
            effectedEntity.isAttacking = false;
        }

        protected override void OnRemoved(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            EffectUnitHelper.UnblockMovement(effectedEntity);
            EffectUnitHelper.UnblockAttacking(effectedEntity);
        }
    }
}
