/*
 * Implements burning. On activation it reads the tick interval and damage and flags the target as
 * burning. On each executing frame it counts down and queues a damage entry on the target when the
 * interval elapses. On removal it clears the flag unless another burn is still active.
 */
using System;
using BrataRen.RaidNation.Ability;
using BrataRen.RaidNation.Services;

namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    public class BurnEffectSystem : EffectSystem
    {
        public BurnEffectSystem(Contexts contexts) : base(contexts)
        {
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.Burn;
        }

        protected override void OnAdded(EffectEntity effectEntity)
        {
            GameEntity effectorEntity = effectEntity.effect.effectorEntity;

            // The "rate" parameter is mandatory; GetParameter throws if it is missing.
            effectEntity.burn.baseRate = effectEntity.GetParameter<float>("rate", true);
            effectEntity.burn.rate = effectEntity.burn.baseRate;

            // Without a "damage" parameter the effector's attacker damage is used, so the effector
            // must then carry an attacker component.
            double damage =
                effectEntity.HasParameter("damage") ?
                    effectEntity.GetParameter<float>("damage")
                    : effectorEntity.attacker.damage;
            effectEntity.burn.damage = damage;

            effectEntity.effect.effectedEntity.isBurning = true;
        }

        protected override void OnExecute(EffectEntity effectEntity)
        {
            GameEntity effectorEntity = effectEntity.effect.effectorEntity;
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;

            effectEntity.burn.rate -= GameServices.Time.DeltaTime;
            // Any overshoot below zero is discarded: baseRate 1 and steps of 0.4 give 0.6, 0.2,
            // -0.2, a hit, then a reset to 1.
            if (effectEntity.burn.rate <= 0f)
            {
                // deal damage
                if (effectedEntity.hasDamage == false)
                {
                    effectedEntity.AddDamage(new System.Collections.Generic.List<Tuple<GameEntity, double>>());
                }

                effectedEntity.damage.list.Add(new Tuple<GameEntity, double>(effectorEntity, effectEntity.burn.damage));
                effectEntity.burn.rate = effectEntity.burn.baseRate;
            }
        }

        protected override void OnRemoved(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            // OnRemoved runs before EffectSystem takes this effect out of the Effects list, so it
            // is excluded explicitly; another active burn keeps the flag set.
            effectedEntity.isBurning = effectedEntity.hasEffects && effectedEntity.effects.effectEntities.Exists(e => e != effectEntity && e.hasBurn && !e.isEffectDeactivated);
        }
    }
}
