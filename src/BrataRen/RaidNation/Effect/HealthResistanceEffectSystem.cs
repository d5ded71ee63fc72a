namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    public class HealthResistanceEffectSystem : EffectSystem
    {
        public HealthResistanceEffectSystem(Contexts contexts) : base(contexts)
        {
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.HealthResistanceEffect;
        }

        /// <summary>
        /// The unit's HealthResistance is the share of damage it takes, 1 when it has none (as DEF,
        /// whose base is 1). The "resistance" value multiplies it, e.g. 0.5 halves the damage taken.
        /// </summary>
        protected override void OnAdded(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            effectEntity.healthResistanceEffect.resistance = effectEntity.GetParameter<float>("resistance", true);

            float value = effectedEntity.hasHealthResistance ? effectedEntity.healthResistance.value : 1f;
            effectedEntity.ReplaceHealthResistance(value * effectEntity.healthResistanceEffect.resistance);
        }

        protected override void OnRemoved(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            if (!effectedEntity.hasHealthResistance) return;

            effectedEntity.ReplaceHealthResistance(effectedEntity.healthResistance.value / effectEntity.healthResistanceEffect.resistance);
        }
    }
}
