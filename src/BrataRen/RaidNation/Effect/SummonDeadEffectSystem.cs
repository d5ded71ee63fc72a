using UnityEngine;

namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    public class SummonDeadEffectSystem : EffectSystem
    {
        private IGroup<GameEntity> deadUnitGroup;

        public SummonDeadEffectSystem(Contexts contexts) : base(contexts)
        {
            deadUnitGroup = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Dead, GameMatcher.InBattle)
                .NoneOf(GameMatcher.Destroyed));
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.SummonDead;
        }

        /// <summary>
        /// Brings back up to "count" (default 1) fallen units of the effector's side, nearest to the
        /// affected unit first: each comes back as a new unit of its id and level where it fell,
        /// and its body leaves the battle, kept for the units still aiming at it, so it is
        /// summoned only once. The effect then ends.
        /// </summary>
        protected override void OnAdded(EffectEntity effectEntity)
        {
            GameEntity effectorEntity = effectEntity.effect.effectorEntity;
            Vector2 center = EffectUnitHelper.GetPosition(effectEntity.effect.effectedEntity);
            int count = effectEntity.HasParameter("count") ? effectEntity.GetParameter<int>("count") : 1;

            for (int i = 0; i < count; i++)
            {
                GameEntity nearest = null;
                float nearestDistance = float.MaxValue;
                foreach (GameEntity dead in deadUnitGroup.GetEntities())
                {
                    if (dead.isAlly != effectorEntity.isAlly || dead.isEnemy != effectorEntity.isEnemy) continue;

                    float distance = Vector2.Distance(center, EffectUnitHelper.GetPosition(dead));
                    if (distance < nearestDistance)
                    {
                        nearest = dead;
                        nearestDistance = distance;
                    }
                }

                if (nearest == null) break;

                EffectUnitHelper.CreateBattleUnit(gameContext, nearest.id.value, nearest.level.value,
                    EffectUnitHelper.GetPosition(nearest), effectorEntity);
                nearest.isInBattle = false;
            }

            effectEntity.isEffectDeactivated = true;
        }
    }
}
