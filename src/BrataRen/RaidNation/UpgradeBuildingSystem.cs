/*
 * Handles upgrade requests on buildings. If the next level exists in the building's cost table and
 * gold covers that level's cost, gold is spent, analytics is sent and the level is raised. A
 * factory also takes its capacity from the new level's config. A building sync is queued and the
 * request flag is cleared whether or not the upgrade happened.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Services.Backend;
using BrataRen.RaidNation.Services;

namespace BrataRen.RaidNation
{
    public class UpgradeBuildingSystem : ReactiveSystem<GameEntity>
    {
        private WalletService walletService;

        public UpgradeBuildingSystem(Contexts contexts) : base(contexts.game)
        {
            walletService = GameServices.Wallet;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Building, GameMatcher.Upgrade));
        }

        protected override bool Filter(GameEntity entity)
        {
            return true;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var e in entities)
            {
                // The config entity is fetched before the level changes but is read after it.
                // Going from level 2 to 3 therefore reads capacity[2].
                var config = ConfigManager.GetConfigEntity(e);
                if (BuildingHelper.CanUpgrade(e.id.value, e.level.value + 1))
                {
                    var cost = BuildingHelper.GetUpgradeCost(e.id.value, e.level.value + 1);

                    if (walletService.CanAfford("gold", cost))
                    {
                        walletService.SpendCurrency("gold", cost);
                        // Analytics reports the level before the increment, so an upgrade from 1
                        // to 2 sends "1".
                        AnalyticsUtils.SendEconSpendEvent("update", "gold", "farm", cost, "farm", e.level.value.ToString());
                        e.ReplaceLevel(e.level.value + 1);
                        
                        if (e.hasResourceFactory)
                        {
                            AppServices.Audio.PlayEffect("farm_upgrade");
                            var newCapacity = config.factoryConfig.capacity[e.level.value - 1];
                            // Capacity is written straight onto the component, with no Replace
                            // call, and storage is left as it is.
                            e.resourceFactory.capacity = newCapacity;
                        }
                    }
                }

                // These two steps run on every request, including refused ones, so a failed
                // upgrade still syncs and clears the flag.
                GameServices.Sync.Add(new BuildingSync());
                e.isUpgrade = false;
            }
        }
    }
}
