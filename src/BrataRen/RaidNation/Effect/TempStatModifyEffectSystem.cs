using System;
using BrataRen.RaidNation.Services;

namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    public class TempStatModifyEffectSystem : EffectSystem
    {
        public TempStatModifyEffectSystem(Contexts contexts) : base(contexts)
        {
        }

        protected override IMatcher<EffectEntity> EffectMatchers()
        {
            return EffectMatcher.TempStatModify;
        }

        /// <summary>
        /// Reads the same keys as an item's StatModify ("attribute", "amount", "type" PCT or ADD)
        /// and applies them for the effect's lifetime to the component the battle reads for that
        /// stat: HP to health, ATK, AT and SPD to the damage, attack speed and move speed
        /// modifiers, DEF to the health resistance and RNG to the attack range.
        /// </summary>
        protected override void OnAdded(EffectEntity effectEntity)
        {
            StatAttribute type;
            Enum.TryParse(effectEntity.GetParameter<string>("attribute", true), out type);
            effectEntity.tempStatModify.type = type;
            effectEntity.tempStatModify.data = GameServices.Stat.GetEffectStats(effectEntity.effect.effectData);

            Apply(effectEntity.effect.effectedEntity, type, effectEntity.tempStatModify.data, false);
        }

        protected override void OnRemoved(EffectEntity effectEntity)
        {
            Apply(effectEntity.effect.effectedEntity, effectEntity.tempStatModify.type, effectEntity.tempStatModify.data, true);
        }

        /// <summary>
        /// Forward: value * pct + add. Undo: (value - add) / pct, so stacked changes can end in any
        /// order.
        /// </summary>
        private static float Change(float value, StatModifierData data, bool undo)
        {
            return undo ? (value - data.add) / data.pct : value * data.pct + data.add;
        }

        private static void Apply(GameEntity unit, StatAttribute type, StatModifierData data, bool undo)
        {
            switch (type)
            {
                case StatAttribute.HP:
                    if (!unit.hasHealth) return;
                    double maxValue = Change((float)unit.health.maxValue, data, undo);
                    // The unit gains the added hit points and loses only those above its max.
                    double value = undo
                        ? Math.Min(unit.health.value, maxValue)
                        : unit.health.value + (maxValue - unit.health.maxValue);
                    unit.ReplaceHealth(maxValue, value);
                    break;
                case StatAttribute.ATK:
                    if (!unit.hasDamageModifier) unit.AddDamageModifier(1f, 0f);
                    unit.damageModifier.multiplier = undo ? unit.damageModifier.multiplier / data.pct : unit.damageModifier.multiplier * data.pct;
                    unit.damageModifier.add += undo ? -data.add : data.add;
                    break;
                case StatAttribute.AT:
                    if (!unit.hasAttackSpeedModifier) unit.AddAttackSpeedModifier(1f, 0f);
                    unit.attackSpeedModifier.multiplier = undo ? unit.attackSpeedModifier.multiplier / data.pct : unit.attackSpeedModifier.multiplier * data.pct;
                    unit.attackSpeedModifier.add += undo ? -data.add : data.add;
                    break;
                case StatAttribute.SPD:
                    float multiplier = unit.hasMoveSpeedModifier ? unit.moveSpeedModifier.multiplier : 1f;
                    float add = unit.hasMoveSpeedModifier ? unit.moveSpeedModifier.add : 0f;
                    unit.ReplaceMoveSpeedModifier(undo ? multiplier / data.pct : multiplier * data.pct, add + (undo ? -data.add : data.add));
                    break;
                case StatAttribute.DEF:
                    float resistance = unit.hasHealthResistance ? unit.healthResistance.value : 1f;
                    unit.ReplaceHealthResistance(Change(resistance, data, undo));
                    break;
                case StatAttribute.RNG:
                    if (!unit.hasAttacker) return;
                    unit.attacker.range = Change(unit.attacker.range, data, undo);
                    break;
            }
        }
    }
}
