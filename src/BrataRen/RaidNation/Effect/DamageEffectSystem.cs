using System;
using System.Collections.Generic;

namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    public class DamageEffectSystem : EffectSystem
    {
        public DamageEffectSystem(Contexts contexts) : base(contexts)
        {
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.DamageEffect;
        }

        /// <summary>
        /// Deals one hit of "damage" if given, otherwise of the effector's attack damage, queued
        /// with its source for the health systems as BurnEffectSystem does; the effect then ends.
        /// </summary>
        protected override void OnAdded(EffectEntity effectEntity)
        {
            GameEntity effectorEntity = effectEntity.effect.effectorEntity;
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;

            double damage =
                effectEntity.HasParameter("damage") ?
                    effectEntity.GetParameter<float>("damage")
                    : effectorEntity.attacker.damage;

            if (effectedEntity.hasDamage == false)
            {
                effectedEntity.AddDamage(new List<Tuple<GameEntity, double>>());
            }

            effectedEntity.damage.list.Add(new Tuple<GameEntity, double>(effectorEntity, damage));

            effectEntity.isEffectDeactivated = true;
        }
    }
}
