using UnityEngine;

namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    public class SpawnUnitEffectSystem : EffectSystem
    {
        public SpawnUnitEffectSystem(Contexts contexts) : base(contexts)
        {
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.SpawnUnit;
        }

        /// <summary>
        /// A "unit" id is required. Spawns "count" (default 1) such units of "level" (default the
        /// effector's level) on the effector's side, in a column at the affected unit's place;
        /// the effect then ends, letting BattleEndCheckSystem decide the battle again.
        /// </summary>
        protected override void OnAdded(EffectEntity effectEntity)
        {
            GameEntity effectorEntity = effectEntity.effect.effectorEntity;
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;

            string unitId = effectEntity.GetParameter<string>("unit", true);
            int count = effectEntity.HasParameter("count") ? effectEntity.GetParameter<int>("count") : 1;
            int level = effectEntity.HasParameter("level") ? effectEntity.GetParameter<int>("level") : effectorEntity.level.value;

            Vector2 position = EffectUnitHelper.GetPosition(effectedEntity);
            for (int i = 0; i < count; i++)
            {
                // Units are 0.4 apart, centred on the place, as in a unit group's row.
                Vector2 offset = new Vector2(0f, (i - (count - 1) * 0.5f) * Constants.Game.UNITS_UNIT_SIZE);
                EffectUnitHelper.CreateBattleUnit(gameContext, unitId, level, position + offset, effectorEntity);
            }

            effectEntity.isEffectDeactivated = true;
        }
    }
}
