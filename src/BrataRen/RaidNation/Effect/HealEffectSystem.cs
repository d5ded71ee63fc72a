using System;

namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    public class HealEffectSystem : EffectSystem
    {
        public HealEffectSystem(Contexts contexts) : base(contexts)
        {
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.Heal;
        }

        /// <summary>
        /// Heals once, by "amount" if given, otherwise by the effector's attack damage, up to the
        /// unit's max health; the effect then ends. Dead units are not healed.
        /// </summary>
        protected override void OnAdded(EffectEntity effectEntity)
        {
            GameEntity effectorEntity = effectEntity.effect.effectorEntity;
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;

            if (effectedEntity.hasHealth && !effectedEntity.isDead)
            {
                double amount =
                    effectEntity.HasParameter("amount") ?
                        effectEntity.GetParameter<float>("amount")
                        : effectorEntity.attacker.damage;
                double value = Math.Min(effectedEntity.health.maxValue, effectedEntity.health.value + amount);
                effectedEntity.ReplaceHealth(effectedEntity.health.maxValue, value);

                // Cleared and set again, so the Healed event fires for every heal.
                effectedEntity.isHealed = false;
                effectedEntity.isHealed = true;
            }

            effectEntity.isEffectDeactivated = true;
        }
    }
}
