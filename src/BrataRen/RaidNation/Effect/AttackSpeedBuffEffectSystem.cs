/*
 * Applies attack-speed buffs to the affected unit's AttackSpeedModifier, creating it as 1 and 0
 * when absent. The buff's own component keeps the values it applied, so OnRemoved reverses exactly
 * those without reading the parameters again.
 */
using BrataRen.RaidNation.Ability;

namespace BrataRen.RaidNation.Effect
{
    using Entitas;
    public class AttackSpeedBuffEffectSystem : EffectSystem
    {
        public AttackSpeedBuffEffectSystem(Contexts contexts) : base(contexts)
        {
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.AttackSpeedBuff;
        }

        /// <summary>
        /// Divides the unit's multiplier, e.g. a buff of 2 turns 1 into 0.5. A missing "multiplier"
        /// reads 1 and leaves it unchanged.
        /// </summary>
        protected override void OnAdded(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            effectEntity.attackSpeedBuff.multiplier = effectEntity.HasParameter("multiplier") ? effectEntity.GetParameter<float>("multiplier") : 1f;
            // A missing "add" reads 0 through GetParameter's default.
            effectEntity.attackSpeedBuff.addition = effectEntity.GetParameter<float>("add");

            if (effectedEntity.hasAttackSpeedModifier == false)
            {
                effectedEntity.AddAttackSpeedModifier(1f, 0f);
            }
            
            effectedEntity.attackSpeedModifier.multiplier /= effectEntity.attackSpeedBuff.multiplier;
            effectedEntity.attackSpeedModifier.add += effectEntity.attackSpeedBuff.addition;
        }

        /// <summary>
        /// Reverses OnAdded: multiplying back by 2 restores 0.5 to 1, and the addition is
        /// subtracted again.
        /// </summary>
        protected override void OnRemoved(EffectEntity effectEntity)
        {
            GameEntity effectedEntity = effectEntity.effect.effectedEntity;
            effectedEntity.attackSpeedModifier.multiplier *= effectEntity.attackSpeedBuff.multiplier;
            effectedEntity.attackSpeedModifier.add -= effectEntity.attackSpeedBuff.addition;
        }
    }
}
