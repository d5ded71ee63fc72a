/*
 * Declares Config-context components describing a unit: display text and image, abilities and
 * count, health, effect names, attack, movement, physics mass and upgrade parameters. They are
 * plain data fields; no code here derives them.
 */
using Entitas;
using UnityEngine;

namespace BrataRen.RaidNation.Data
{
	[Config]
	public class InfoComponent: IComponent
	{
		public string name;
		public string description;
		public string image;

	}

	[Config]
	public class UnitConfigComponent: IComponent
	{
		public string[] abilities;
		public int count;
	}

    [Config]
    public class HealthConfig : IComponent
    {
        public float baseValue;
        public float multiplier;
    }

    [Config]
    public class UnitVfxConfig : IComponent
    {
        public string death;
        public string attack;
    }

    [Config]
    public class AttackConfig : IComponent
    {
        public double baseDamage;
        public double damageMultiplier;
        public float range;
        public float time;
    }

    [Config]
    public class MoveConfig : IComponent
    {
        public float speed;
    }

    [Config]
    public class PhysicConfig : IComponent
    {
        public float mass;
    }

    [Config]
    public class UpgradeConfig : IComponent
    {
        public int baseMeatCost;
        public int meatCostMultiplier;
        public int meatCostExp;
        public int elixirCostBase;
        public int elixirCostMultiplier;
        public int[] elixirLevels;
        public int baseXpGain;
        public int xpGainMultiplier;
        /// <summary>
        /// UnitGroupViewController reads entry 0 as the level at which a unit's equipment opens, so
        /// this array needs at least one value.
        /// </summary>
        public int[] equipmentUnlockLevel;
    }
}
