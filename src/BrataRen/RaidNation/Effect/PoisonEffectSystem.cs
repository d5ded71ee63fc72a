using System;
using System.Collections.Generic;
using BrataRen.RaidNation.Services;

namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    public class PoisonEffectSystem : EffectSystem
    {
        public PoisonEffectSystem(Contexts contexts) : base(contexts)
        {
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.Poison;
        }

        /// <summary>
        /// A "rate" value is required. The unit is marked Poisoned with this effect, the latest
        /// poison replacing an earlier one.
        /// </summary>
        protected override void OnAdded(EffectEntity effectEntity)
        {
            effectEntity.poison.baseRate = effectEntity.GetParameter<float>("rate", true);
            effectEntity.poison.rate = effectEntity.poison.baseRate;

            effectEntity.effect.effectedEntity.ReplacePoisoned(effectEntity);
        }

        /// <summary>
        /// One tick per elapsed rate, of "damage" if given, otherwise of the effector's attack
        /// damage at the time of the tick.
        /// </summary>
        protected override void OnExecute(EffectEntity effectEntity)
        {
            GameEntity effectorEntity = effectEntity.effect.effectorEntity;
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;

            effectEntity.poison.rate -= GameServices.Time.DeltaTime;
            if (effectEntity.poison.rate <= 0f)
            {
                double damage =
                    effectEntity.HasParameter("damage") ?
                        effectEntity.GetParameter<float>("damage")
                        : effectorEntity.attacker.damage;

                if (effectedEntity.hasDamage == false)
                {
                    effectedEntity.AddDamage(new List<Tuple<GameEntity, double>>());
                }

                effectedEntity.damage.list.Add(new Tuple<GameEntity, double>(effectorEntity, damage));
                effectEntity.poison.rate = effectEntity.poison.baseRate;
            }
        }

        /// <summary>
        /// The mark is removed only by the poison it names.
        /// </summary>
        protected override void OnRemoved(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            if (effectedEntity.hasPoisoned && effectedEntity.poisoned.effectEntity == effectEntity)
            {
                effectedEntity.RemovePoisoned();
            }
        }
    }
}
