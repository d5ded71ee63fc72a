/*
 * Computes unit stats and item effects from configs. Base stats come from an IUnitStatCalculator
 * by unit id and level. Equipped items add modifiers read from their ability config, where each
 * StatModify effect targets one attribute and its amount is scaled first by rarity and then by
 * level through GetFinalEffectData and ApplyEffectModifier. GetUnitFinalStat folds all item
 * modifiers into a base stat, GetPower combines four final stats into one score, and
 * GetItemDescription turns the same effect data into display text. Upgrade cost and XP calls pass
 * straight through to the calculator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using BrataRen.Framework.Logger;
using BrataRen.RaidNation.Features.Item.Components;
using UnityEngine;

namespace BrataRen.RaidNation.Services
{
    /// <summary>
    /// One item's effect on one attribute: pct is a multiplier where 1 is neutral, add is a flat
    /// bonus, and hasPct marks that a PCT effect set pct.
    /// </summary>
    public class StatModifierData
    {
        public bool hasPct = false;

        public float pct;
        public float add;

        public StatModifierData(float pct, float add)
        {
            this.pct = pct;
            this.add = add;
        }
    }

    public class StatService
    {
        private LogWriter logger;

        /// <summary>
        /// Source of base unit stats and upgrade numbers; the constructor always sets it to a
        /// UnitStatCalculator.
        /// </summary>
        private IUnitStatCalculator unitStatCalculator;

        public StatService()
        {
            logger = BrataRen.Framework.Logger.GGLogger.GetLogWriter(GetType(), false);

            unitStatCalculator = new UnitStatCalculator();
        }

        public int GetMaxLevel(string id)
        {
            return unitStatCalculator.GetMaxLevel(id);
        }

        /// <summary>
        /// The power score is round(sqrt((ATK / AT) * HP * sqrt(RNG))) over item-adjusted stats.
        /// For example, ATK 10, AT 2, HP 100 and RNG 4 give sqrt(5 * 100 * 2) = sqrt(1000), about
        /// 31.6, which rounds to 32.
        /// </summary>
        public double GetPower(string id, int level, Dictionary<string, ItemData> items)
        {
            double atk = GetUnitFinalStat(id, level, items, StatAttribute.ATK);
            double at = GetUnitFinalStat(id, level, items, StatAttribute.AT);
            double hp = GetUnitFinalStat(id, level, items, StatAttribute.HP);
            double rng = GetUnitFinalStat(id, level, items, StatAttribute.RNG);

            return Math.Round(Math.Sqrt((atk / at) * hp * Math.Sqrt(rng)));
        }

        public double GetUpgradeMeatCost(string id, int level)
        {
            return unitStatCalculator.GetUpgradeMeatCost(id, level);
        }

        public double GetUpgradeElixirCost(string id, int level)
        {
            return unitStatCalculator.GetUpgradeElixirCost(id, level);
        }

        public int GetUpgradeXPGain(string id, int level)
        {
            return unitStatCalculator.GetUpgradeXPGain(id, level);
        }

        /// <summary>
        /// Applies every item's modifiers to the base stat: the pct values are multiplied together
        /// and the add values are summed, then the product scales the base before the sum is added.
        /// For example, base 100 with one item of pct 1.2 and another of add 10 gives 100 * 1.2 +
        /// 10 = 130.
        /// </summary>
        public double GetUnitFinalStat(string unitId, int level, Dictionary<string, ItemData> items,
            StatAttribute attribute)
        {
            double baseValue = GetUnitStat(unitId, level, attribute);

            // Items without a PCT effect report pct 1, so they leave the product unchanged.
            float pctProduct = 1;
            float addSum = 0;
            bool pctCheck = false;
            if (items != null)
            {
                //加上武器和裝備對於該屬性之值
                foreach (KeyValuePair<string, ItemData> kvp in items)
                {
                    ConfigEntity itemConfigEntity = ConfigManager.GetConfigEntity(kvp.Value.id);
                    ItemConfigComponent itemConfig = itemConfigEntity.itemConfig;

                    StatModifierData itemEffect =
                        GetItemStatModifiers(kvp.Value.id, itemConfig.rarity, kvp.Value.level, attribute);
                    if (itemEffect != null)
                    {
                        // Once any item reports a PCT effect the flag stays set; later items
                        // without one cannot clear it.
                        if (itemEffect.hasPct)
                            pctCheck = itemEffect.hasPct;

                        pctProduct *= itemEffect.pct;
                        addSum += itemEffect.add;
                    }
                }
            }

            if (pctCheck)
                baseValue *= pctProduct;

            // Flat bonuses are added after the multiplier, so the multiplier does not scale them.
            baseValue += addSum;

            return baseValue;
        }

        /// <summary>
        /// Builds one ItemStat per attribute by casting each index from 0 to the enum's value count
        /// minus one, so it covers every attribute only while StatAttribute's values run
        /// contiguously from 0. GetItemStatModifiers never returns null, so attributes the item
        /// doesn't touch still appear with pct 1 and add 0; GetItemDescription filters those out.
        /// </summary>
        public List<ItemStat> GetItemStats(string itemId, int rarity, int level)
        {
            int count = Enum.GetValues(typeof(StatAttribute)).Length;

            List<ItemStat> itemStats = new List<ItemStat>();
            for (int i = 0; i < count; i++)
            {
                StatModifierData itemModifierData = GetItemStatModifiers(itemId, rarity, level, (StatAttribute)i);
                if (itemModifierData != null)
                {
                    ItemStat stat = new ItemStat()
                    {
                        attribute = (StatAttribute)i,
                        add = itemModifierData.add,
                        pct = itemModifierData.pct,
                        hasPct = itemModifierData.hasPct
                    };

                    itemStats.Add(stat);
                }
            }

            return itemStats;
        }

        /// <summary>
        /// Looks up the item's ability and scans its effects. The effect, effect data and modifier
        /// arrays are parallel, indexed by the same j. Only a StatModify effect whose attribute
        /// matches yields a modifier, and if several match, the last one wins. With no match the
        /// result is neutral: pct 1, add 0.
        /// </summary>
        private StatModifierData GetItemStatModifiers(string itemId, int rarity, int level, StatAttribute attribute)
        {
            StatModifierData statModifier = new StatModifierData(1, 0);

            ConfigEntity itemConfigEntity = ConfigManager.GetConfigEntity(itemId);
            ItemConfigComponent itemConfig = itemConfigEntity.itemConfig;
            string abilityId = itemConfig.abilityId;

            ConfigEntity abilityConfigEntity = ConfigManager.GetConfigEntity(abilityId);
            var abilityCompConfig = abilityConfigEntity.abilityConfig;

            string[] effects = abilityCompConfig.effects;
            Dictionary<string, string>[] effectDatas = abilityCompConfig.effectData;

            Dictionary<string, string>[] levelModifierParams = abilityCompConfig.levelModifierParam;
            Dictionary<string, float>[] levelModifiers = abilityCompConfig.levelModifier;
            Dictionary<string, string>[] rarityModifierParams = abilityCompConfig.rarityModifierParam;
            Dictionary<string, float>[] rarityModifiers = abilityCompConfig.rarityModifier;

            for (int j = 0; j < effects.Length; j++)
            {
                string effect = effects[j];
                Dictionary<string, string> effectData = effectDatas[j];

                // Each modifier array may be missing as a whole, and then that effect gets no
                // rarity or level scaling.
                Dictionary<string, string> levelModifierParam = levelModifierParams == null
                    ? null
                    : levelModifierParams[j];
                Dictionary<string, float> levelModifier = levelModifiers == null ? null : levelModifiers[j];
                Dictionary<string, string> rarityModifierParam = rarityModifierParams == null
                    ? null
                    : rarityModifierParams[j];
                Dictionary<string, float> rarityModifier = rarityModifiers == null ? null : rarityModifiers[j];

                if (effect.Equals("StatModify"))
                {
                    StatAttribute targetAttribute = StatAttribute.ATK;
                    // TryParse overwrites targetAttribute even when it fails, so an unknown
                    // attribute name becomes the enum's default value rather than keeping the ATK
                    // set above.
                    Enum.TryParse<StatAttribute>(effectData["attribute"], out targetAttribute);

                    if (targetAttribute == attribute)
                    {
                        statModifier = GetEffectStats(effectData, rarity, level, rarityModifierParam, rarityModifier,
                            levelModifierParam, levelModifier);
                    }
                }
            }

            return statModifier;
        }

        /// <summary>
        /// Turns one effect's data into a modifier. "amount", after rarity and level scaling, is
        /// parsed with the invariant culture, and "type" decides whether it becomes pct or add.
        /// Both keys must be present or the dictionary lookup throws, and a type that maps to
        /// neither PCT nor ADD throws ArgumentOutOfRangeException.
        /// </summary>
        public StatModifierData GetEffectStats(Dictionary<string, string> effectData, int rarity = 1, int level = 1,
            Dictionary<string, string> rarityModifierParam = null, Dictionary<string, float> rarityModifier = null,
            Dictionary<string, string> levelModifierParam = null, Dictionary<string, float> levelModifier = null)
        {
            StatModifierData statModifier = new StatModifierData(1, 0);

            Dictionary<string, string> finalEffectData = GetFinalEffectData(effectData, rarity, level,
                rarityModifierParam, rarityModifier, levelModifierParam, levelModifier);

            float value = float.Parse(finalEffectData["amount"], CultureInfo.InvariantCulture);
            StatModifyType type;

            Enum.TryParse<StatModifyType>(finalEffectData["type"], out type);

            switch (type)
            {
                case StatModifyType.PCT:
                    statModifier.pct = value;
                    statModifier.hasPct = true;
                    break;
                case StatModifyType.ADD:
                    statModifier.add = value;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return statModifier;
        }

        /// <summary>
        /// Returns a new dictionary copied from baseData, so the config's own data is never
        /// changed. For each key named in rarityParams, the value is parsed as a float and scaled
        /// by the matching rarityModifiers entry with the named LevelModifierType and the rarity;
        /// level scaling then runs the same way on the already-scaled value. Keys absent from the
        /// data are skipped, a key missing from a modifier dictionary throws, and an unknown type
        /// name throws InvalidCastException. For example, amount 10 with rarity MUL 1.5 at rarity 2
        /// becomes 30, then level ADD 2 at level 3 makes it 36.
        /// </summary>
        public Dictionary<string, string> GetFinalEffectData(Dictionary<string, string> baseData,
            int rarity, int level,
            Dictionary<string, string> rarityParams, Dictionary<string, float> rarityModifiers,
            Dictionary<string, string> levelParams, Dictionary<string, float> levelModifiers)
        {
            Dictionary<string, string> finalEffectData = new Dictionary<string, string>();
            if (baseData != null)
            {
                foreach (KeyValuePair<string, string> kvp in baseData)
                {
                    finalEffectData.Add(kvp.Key, kvp.Value);
                }
            }

            if (rarityParams != null)
            {
                foreach (KeyValuePair<string, string> pair in rarityParams)
                {
                    if (finalEffectData.ContainsKey(pair.Key))
                    {
                        float baseValue = float.Parse(finalEffectData[pair.Key], CultureInfo.InvariantCulture);
                        float modifierValue = rarityModifiers[pair.Key];
                        LevelModifierType type;
                        bool parseSuccess = Enum.TryParse<LevelModifierType>(pair.Value, out type);

                        if (parseSuccess)
                        {
                            float newValue = ApplyEffectModifier(baseValue, modifierValue, rarity, type);
                            finalEffectData[pair.Key] =
                                newValue.ToString(CultureInfo.InvariantCulture); //value 可以有小數點
                        }
                        else
                        {
                            throw new InvalidCastException();
                        }
                    }
                }
            }

            if (levelParams != null)
            {
                foreach (KeyValuePair<string, string> pair in levelParams)
                {
                    if (finalEffectData.ContainsKey(pair.Key))
                    {
                        float baseValue = float.Parse(finalEffectData[pair.Key], CultureInfo.InvariantCulture);
                        float modifierValue = levelModifiers[pair.Key];
                        LevelModifierType type;
                        bool parseSuccess = Enum.TryParse<LevelModifierType>(pair.Value, out type);
                        if (parseSuccess)
                        {
                            float newValue = ApplyEffectModifier(baseValue, modifierValue, level, type);
                            finalEffectData[pair.Key] =
                                newValue.ToString(CultureInfo.InvariantCulture); //value 可以有小數點
                        }
                        else
                        {
                            throw new InvalidCastException();
                        }
                    }
                }
            }

            return finalEffectData;
        }

        /// <summary>
        /// Maps an attribute to the calculator call that supplies its base value. DEF has no
        /// calculator entry and always starts at 1, so a final DEF value is just the PCT product
        /// plus any flat bonus.
        /// </summary>
        private double GetUnitStat(string unitId, int level, StatAttribute attribute)
        {
            switch (attribute)
            {
                case StatAttribute.HP:
                    return unitStatCalculator.GetHP(unitId, level);
                case StatAttribute.ATK:
                    return unitStatCalculator.GetAttackDamage(unitId, level);
                case StatAttribute.AT:
                    return unitStatCalculator.GetAttackTime(unitId, level);
                case StatAttribute.SPD:
                    return unitStatCalculator.GetMoveSpeed(unitId, level);
                case StatAttribute.DEF:
                    return 1;
                case StatAttribute.RNG:
                    return unitStatCalculator.GetAttackRange(unitId, level);
            }

            throw new ArgumentOutOfRangeException(nameof(attribute), attribute, null);
        }

        /// <summary>
        /// ADD grows linearly with level, MUL multiplies by modifier times level, and POW compounds
        /// once per level; for rarity scaling the rarity is passed as level. For example, base 10
        /// and modifier 1.1 at level 2 give 12.2 with ADD, 22 with MUL and 12.1 with POW, while MUL
        /// at level 0 gives 0.
        /// </summary>
        public float ApplyEffectModifier(float baseValue, float modifier, int level, LevelModifierType type)
        {
            float finalValue;
            switch (type)
            {
                case LevelModifierType.ADD:
                    finalValue = baseValue + modifier * level;
                    break;
                case LevelModifierType.MUL:
                    finalValue = baseValue * modifier * level;
                    break;
                case LevelModifierType.POW:
                    finalValue = baseValue * Mathf.Pow(modifier, level);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return finalValue;
        }

        /// <summary>
        /// Display names that label each stat line in GetItemDescription.
        /// </summary>
        public string GetStatAttributeName(StatAttribute attribute)
        {
            switch (attribute)
            {
                case StatAttribute.HP:
                    return "Hitpoints";
                case StatAttribute.ATK:
                    return "Attack Damage";
                case StatAttribute.AT:
                    return "Attack Time";
                case StatAttribute.SPD:
                    return "Movement Speed";
                case StatAttribute.DEF:
                    return "Defense";
                case StatAttribute.RNG:
                    return "Range";
            }

            throw new ArgumentOutOfRangeException(nameof(attribute), attribute, null);
        }

        /// <summary>
        /// Appends two parts to sb: first the ability's description with its placeholders filled
        /// in, when it has one, then one line per non-neutral stat modifier. Placeholders take the
        /// form {effect:key} and are replaced with that key's rarity- and level-scaled value.
        /// </summary>
        public void GetItemDescription(StringBuilder sb, string id, int rarity, int level)
        {
            ConfigEntity itemConfigEntity = ConfigManager.GetConfigEntity(id);
            ItemConfigComponent itemConfig = itemConfigEntity.itemConfig;
            string abilityId = itemConfig.abilityId;

            ConfigEntity abilityConfigEntity = ConfigManager.GetConfigEntity(abilityId);
            var abilityCompConfig = abilityConfigEntity.abilityConfig;

            string[] effects = abilityCompConfig.effects;
            if (abilityConfigEntity.hasInfo)
            {
                if (!string.IsNullOrEmpty(abilityConfigEntity.info.description))
                {
                    string description = abilityConfigEntity.info.description;
                    Dictionary<string, Dictionary<string, string>> effectStats =
                        new Dictionary<string, Dictionary<string, string>>();
                    for (int j = 0; j < effects.Length; j++)
                    {
                        Dictionary<string, string> effectData = abilityCompConfig.effectData[j];
                        Dictionary<string, string> rarityModifierParam = abilityCompConfig.rarityModifierParam == null
                            ? null
                            : abilityCompConfig.rarityModifierParam[j];
                        Dictionary<string, float> rarityModifier = abilityCompConfig.rarityModifier == null
                            ? null
                            : abilityCompConfig.rarityModifier[j];
                        Dictionary<string, string> levelModifierParam = abilityCompConfig.levelModifierParam == null
                            ? null
                            : abilityCompConfig.levelModifierParam[j];
                        Dictionary<string, float> levelModifier = abilityCompConfig.levelModifier == null
                            ? null
                            : abilityCompConfig.levelModifier[j];

                        Dictionary<string, string> finalEffectData = GetFinalEffectData(effectData, rarity, level,
                            rarityModifierParam, rarityModifier, levelModifierParam, levelModifier);
                        // When an ability lists the same effect twice, only the first one's data
                        // is kept for placeholders.
                        if (!effectStats.ContainsKey(effects[j]))
                            effectStats.Add(effects[j], finalEffectData);
                    }

                    // Each match is a brace-delimited tag. For example, "{StatModify:amount}"
                    // splits into effect "StatModify" and key "amount"; a tag without a colon, an
                    // unknown effect or an unknown key throws.
                    MatchCollection mc = Regex.Matches(description, @"\{([^\{]*)\}");
                    foreach (Match match in mc)
                    {
                        string tag = match.Value.Trim('{');
                        tag = tag.Trim('}');
                        string[] parts = tag.Split(':');
                        string effectName = parts[0];

                        string attributeName = parts[1];
                        string value = effectStats[effectName][attributeName];
                        // Replace swaps every occurrence of the tag, so a placeholder repeated in
                        // the text is filled in one pass.
                        description = description.Replace(match.Value, value);
                    }

                    sb.Append(description);
                    sb.Append("\n");
                }
            }

            List<ItemStat> stats = GetItemStats(id, rarity, level);
            foreach (ItemStat itemStat in stats)
            {
                // Stats with no flat bonus and a multiplier of 1 add nothing and are skipped;
                // because the absolute value is compared, a pct of -1 is skipped too.
                if (Math.Abs(itemStat.add) <= Mathf.Epsilon &&
                    Math.Abs(Math.Abs(itemStat.pct) - 1) <= Mathf.Epsilon)
                    continue;

                sb.Append(GetStatAttributeName(itemStat.attribute));
                sb.Append(": ");
                if (Math.Abs(itemStat.add) > Mathf.Epsilon)
                {
                    if (itemStat.add > 0)
                    {
                        sb.Append("+");
                    }

                    sb.Append(itemStat.add);
                }

                // The separating space is appended even when there is no flat part, so a line with
                // only a percentage has an extra space after the colon.
                sb.Append(" ");
                if (Math.Abs(Math.Abs(itemStat.pct) - 1) > Mathf.Epsilon)
                {
                    float percentage;
                    // DEF's base is 1, so its pct is shown as a whole percentage, while other
                    // attributes show the change from 1. For example, pct 1.25 shows +25%, and a
                    // DEF pct of 0.2 shows +20%.
                    if (itemStat.attribute == StatAttribute.DEF)
                        percentage = Mathf.Round(itemStat.pct * 100);
                    else
                        percentage = Mathf.Round((itemStat.pct - 1) * 100);

                    if (percentage > 0)
                    {
                        sb.Append("+");
                    }

                    sb.Append(percentage);
                    sb.Append("%");
                }

                sb.Append("\n");
            }
        }
    }
}
