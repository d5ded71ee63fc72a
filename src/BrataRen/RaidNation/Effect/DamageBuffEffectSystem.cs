/*
 * Applies damage buffs to the affected unit's DamageModifier. The modifier is created as 1 and 0
 * on first use, and buffs stack on it multiplicatively and additively. The values each buff
 * applied are kept on its DamageBuff component, so OnRemoved reverses exactly those.
 */
using BrataRen.RaidNation.Ability;
using BrataRen.RaidNation.Services;
using UnityEngine.UI;

namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    public class DamageBuffEffectSystem : EffectSystem
    {
        public DamageBuffEffectSystem(Contexts contexts) : base(contexts)
        {
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.DamageBuff;
        }

        /// <summary>
        /// Multiplies the unit's damage modifier, e.g. two buffs of 1.5 give 2.25. A missing
        /// "multiplier" reads 1 and leaves it unchanged.
        /// </summary>
        protected override void OnAdded(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            effectEntity.damageBuff.multiplier = effectEntity.HasParameter("multiplier") ? effectEntity.GetParameter<float>("multiplier") : 1f;
            // A missing "add" reads 0 through GetParameter's default.
            effectEntity.damageBuff.addition = effectEntity.GetParameter<float>("add");


            if (effectedEntity.hasDamageModifier == false)
            {
                effectedEntity.AddDamageModifier(1f, 0f);
            }

            effectedEntity.damageModifier.multiplier *= effectEntity.damageBuff.multiplier;
            effectedEntity.damageModifier.add += effectEntity.damageBuff.addition;
        }

        /// <summary>
        /// Undoes OnAdded in reverse.
        /// </summary>
        protected override void OnRemoved(EffectEntity effectEntity)
        {
            // Removal order among stacked buffs does not matter: dividing 2.25 by 1.5 leaves 1.5
            // whichever buff goes first.
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            effectedEntity.damageModifier.multiplier /= effectEntity.damageBuff.multiplier;
            effectedEntity.damageModifier.add -= effectEntity.damageBuff.addition;
        }
    }
}
