/*
 * Reads unit config by id to compute base stats and upgrade numbers for a level. HP and attack
 * damage grow exponentially with level, while attack time, range and move speed are fixed by
 * config. Upgrade costs return -1 past the max level, which is the last entry of the elixir level
 * list. An extension exposes the max level for an entity through the stat service.
 */
using System;
using BrataRen.RaidNation.Services;
using UnityEngine;

namespace BrataRen.RaidNation
{
    public class UnitStatCalculator : IUnitStatCalculator
    {
        public UnitStatCalculator()
        {
        }

        private ConfigEntity GetUnitData(string id)
        {
            return ConfigManager.GetConfigEntity(id);
        }

        /// <summary>
        /// Takes the last elixirLevels entry as the max level; an empty array throws.
        /// </summary>
        public int GetMaxLevel(string id)
        {
            ConfigEntity configEntity = GetUnitData(id);
            var levels = configEntity.upgradeConfig.elixirLevels;
            return levels[levels.Length - 1];
        }

        /// <summary>
        /// HP is base * multiplier^level; base 100 and multiplier 1.1 give 121 at level 2.
        /// </summary>
        public double GetHP(string id, int level)
        {
            ConfigEntity configEntity = GetUnitData(id);
            float baseValue = configEntity.healthConfig.baseValue;
            float multiplier = configEntity.healthConfig.multiplier;
            return baseValue * Mathf.Pow(multiplier, level);
        }

        public double GetAttackDamage(string id, int level)
        {
            ConfigEntity configEntity = GetUnitData(id);
            double baseDamage = configEntity.attackConfig.baseDamage;
            double multiplier = configEntity.attackConfig.damageMultiplier;
            return baseDamage * Math.Pow(multiplier, level);
        }

        public float GetAttackTime(string id, int level)
        {
            ConfigEntity configEntity = GetUnitData(id);
            return configEntity.attackConfig.time;
        }

        public float GetAttackRange(string id, int level)
        {
            ConfigEntity configEntity = GetUnitData(id);
            return configEntity.attackConfig.range;
        }

        public float GetMoveSpeed(string id, int level)
        {
            ConfigEntity configEntity = GetUnitData(id);
            return configEntity.moveConfig.speed;
        }

        /// <summary>
        /// Cost is round(base + multiplier * (level - 2)^exp). With base 50, multiplier 10 and exp
        /// 2, level 4 costs 50 + 10 * 4 = 90.
        /// </summary>
        public double GetUpgradeMeatCost(string id, int level)
        {
            int maxLevel = GetMaxLevel(id);
            if (level > maxLevel)
            {
                return -1;
            }

            ConfigEntity configEntity = GetUnitData(id);
            int baseMeatCost = configEntity.upgradeConfig.baseMeatCost;
            int meatCostMultiplier = configEntity.upgradeConfig.meatCostMultiplier;
            int meatCostExp = configEntity.upgradeConfig.meatCostExp;

            return Math.Round(baseMeatCost + meatCostMultiplier * Math.Pow(level - 2, meatCostExp));
        }

        /// <summary>
        /// Only levels listed in elixirLevels cost elixir, at base * multiplier^(index - 1). With
        /// levels 5, 10 and 15, level 15 sits at index 2 and costs base * multiplier; unlisted
        /// levels cost 0.
        /// </summary>
        public double GetUpgradeElixirCost(string id, int level)
        {
            int maxLevel = GetMaxLevel(id);
            if (level > maxLevel)
            {
                return -1;
            }

            ConfigEntity configEntity = GetUnitData(id);
            int elixirCostBase = configEntity.upgradeConfig.elixirCostBase;
            int elixirCostMultiplier = configEntity.upgradeConfig.elixirCostMultiplier;
            int[] levels = configEntity.upgradeConfig.elixirLevels;
            for (int i = 0; i < levels.Length; i++)
            {
                if (levels[i] == level)
                {
                    return elixirCostBase * Math.Pow(elixirCostMultiplier, i - 1);
                }
            }

            return 0;
        }

        public int GetUpgradeXPGain(string id, int level)
        {
            ConfigEntity configEntity = GetUnitData(id);
            int baseXpGain = configEntity.upgradeConfig.baseXpGain;
            int xpGainMultiplier = configEntity.upgradeConfig.xpGainMultiplier;

            // The cast truncates toward zero, dropping any fraction.
            return (int)(baseXpGain * (Math.Pow(xpGainMultiplier, level)));
        }
    }

    public static class UnitStatsExtensions
    {
        public static int GetMaxLevel(this GameEntity entity)
        {
            return GameServices.Stat.GetMaxLevel(entity.id.value);
        }
    }
}
