/*
 * Advances production for every resource factory once per frame. While storage is below capacity,
 * the timer grows by unscaled delta time. Once it reaches the interval configured for the
 * factory's level, whole cycles become stored resource, capped at capacity, and the leftover time
 * stays in the timer. BuildingHelper answers level questions from a building's upgradeCost array
 * and treats its length as the highest level.
 */
using Entitas;
using BrataRen.Prototype;
using BrataRen.RaidNation.Services;
using UnityEngine;

namespace BrataRen.RaidNation
{
    /// <summary>
    /// The arrays are parallel, with one entry per level; index 0 holds level 1.
    /// </summary>
    [Config]
    public class FactoryConfig : IComponent
    {
        public string[] resourceId;
        public int[] amount;
        public float[] interval;
        public int[] capacity;
    }

    public class ResourceFactorySystem : IInitializeSystem, IExecuteSystem
    {
        private GameContext gameContext;
        /// <summary>
        /// The group is fetched in Initialize, so Execute depends on Initialize having run first.
        /// </summary>
        private IGroup<GameEntity> factoryGroup;

        public ResourceFactorySystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            factoryGroup = gameContext.GetGroup(GameMatcher.ResourceFactory);
        }

        public void Execute()
        {
            var entities = factoryGroup.GetEntities();

            foreach (var entity in entities)
            {
                var resourceFactory = entity.resourceFactory;
                // A full factory is skipped entirely, so its timer stays frozen until storage
                // drops, for example after collection.
                if (resourceFactory.storage < resourceFactory.capacity)
                {
                    var factoryConfig = ConfigManager.GetConfigEntity(entity).factoryConfig;
                    var resourceFactoryLevel = entity.level.value;

                    var interval = factoryConfig.interval[resourceFactoryLevel - 1];
                    var timeBefore = resourceFactory.time;

                    // resourceFactory is the entity's own component object, so this write changes
                    // it without raising events; only the Replace calls below notify listeners.
                    resourceFactory.time += GameServices.Time.UnscaledDeltaTime;
                    // Replace fires only when a whole second is crossed. Going from 2.9 to 3.1
                    // fires it; going from 3.1 to 3.5 does not.
                    if (Mathf.FloorToInt(resourceFactory.time) - Mathf.FloorToInt(timeBefore) >= 1)
                    {
                        entity.ReplaceResourceFactory(resourceFactory.time, resourceFactory.capacity,
                                                      resourceFactory.storage);
                    }

                    if (resourceFactory.time >= interval)
                    {
                        var amount = factoryConfig.amount[resourceFactoryLevel - 1];

                        // Example with interval 5, timer 12.3 and amount 4: cycleCount is 2,
                        // collected is 8, and the timer becomes 2.3. With storage 95 and capacity
                        // 100, storage becomes 100 and the rest is lost.
                        var cycleCount = (int) (resourceFactory.time / interval);
                        var collected = cycleCount * amount;

                        resourceFactory.storage =
                            Mathf.Min(resourceFactory.storage + collected, resourceFactory.capacity);

                        resourceFactory.time = resourceFactory.time % interval;

                        entity.ReplaceResourceFactory(resourceFactory.time, resourceFactory.capacity,
                                                      resourceFactory.storage);

                        // Feedback is skipped while a battle session exists. The text shows the
                        // full amount produced, including any part lost to the cap.
                        if (collected > 0 && !gameContext.hasBattleSession)
                        {
                            GameUtils.CreateFloatingText(entity.position.value, Color.red, null, collected);
                            GameUtils.CreateMovableParticle("Prefabs/Meat", entity.position.value,
                                                            new Vector2(entity.position.value.x,
                                                                        entity.position.value.y + 0.5f), 1f);
                        }
                    }
                }
            }
        }
    }

    public static class BuildingHelper
    {
        /// <summary>
        /// A level is allowed while it is at most the number of upgrade costs. With 3 costs, level
        /// 3 passes and level 4 does not.
        /// </summary>
        public static bool CanUpgrade(string id, int newLevel)
        {
            var configEntity = ConfigManager.GetConfigEntity(id);
            return newLevel <= configEntity.buildingConfig.upgradeCost.Length;
        }

        public static int GetMaxLevel(string id)
        {
            var configEntity = ConfigManager.GetConfigEntity(id);
            return configEntity.buildingConfig.upgradeCost.Length;
        }

        /// <summary>
        /// Returns -1 for a null or empty id, or for a level past the cost table. Otherwise it
        /// returns upgradeCost[level - 1], so level must be at least 1.
        /// </summary>
        public static int GetUpgradeCost(string id, int level)
        {
            if (string.IsNullOrEmpty(id))
                return -1;

            var configEntity = ConfigManager.GetConfigEntity(id);
            if (level > configEntity.buildingConfig.upgradeCost.Length)
                return -1;

            return configEntity.buildingConfig.upgradeCost[level - 1];
        }
    }
}
