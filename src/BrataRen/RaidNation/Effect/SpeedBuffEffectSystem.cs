namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    public class SpeedBuffEffectSystem : EffectSystem
    {
        public SpeedBuffEffectSystem(Contexts contexts) : base(contexts)
        {
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.SpeedBuff;
        }

        /// <summary>
        /// Multiplies the unit's move speed multiplier and adds to its add, which MoveSystem reads
        /// as multiplier * speed + add. A missing "multiplier" reads 1 and leaves it unchanged.
        /// </summary>
        protected override void OnAdded(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            effectEntity.speedBuff.multiplier = effectEntity.HasParameter("multiplier") ? effectEntity.GetParameter<float>("multiplier") : 1f;
            effectEntity.speedBuff.addition = effectEntity.GetParameter<float>("add");

            float multiplier = 1f;
            float add = 0f;
            if (effectedEntity.hasMoveSpeedModifier)
            {
                multiplier = effectedEntity.moveSpeedModifier.multiplier;
                add = effectedEntity.moveSpeedModifier.add;
            }

            // Replaced rather than changed in place, so the animation hears the new speed.
            effectedEntity.ReplaceMoveSpeedModifier(multiplier * effectEntity.speedBuff.multiplier,
                add + effectEntity.speedBuff.addition);
        }

        /// <summary>
        /// Undoes OnAdded, so stacked buffs can end in any order.
        /// </summary>
        protected override void OnRemoved(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            if (!effectedEntity.hasMoveSpeedModifier) return;

            effectedEntity.ReplaceMoveSpeedModifier(
                effectedEntity.moveSpeedModifier.multiplier / effectEntity.speedBuff.multiplier,
                effectedEntity.moveSpeedModifier.add - effectEntity.speedBuff.addition);
        }
    }
}
