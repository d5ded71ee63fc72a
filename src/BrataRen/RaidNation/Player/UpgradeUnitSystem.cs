/*
 * Handles upgrade-unit commands set on player entities and raises a hero by one level. It rejects
 * unknown heroes, heroes at their max level and upgrades the wallet cannot cover. It then spends
 * the costs and updates the hero. When a camp copy exists, the copy, its group entity and the
 * group's live units are also updated. Re-setting Camp and PlayerUnits notifies reactive systems.
 * The upgrade is then synced, XP is granted and OnUnitUpgraded is dispatched.
 */
using System.Collections.Generic;
using BrataRen.Prototype;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using Entitas;

namespace BrataRen.RaidNation.Player
{
    /// <summary>
    /// Reacts to UpgradeUnitCmd entities: when the hero is below its max level and the meat and
    /// elixir for the next level are held, spends them, raises the hero (and its camp copy and
    /// group) one level and grants the upgrade's player XP.
    /// </summary>
    public class UpgradeUnitSystem : ReactiveSystem<PlayerEntity>
    {
        private readonly PlayerContext playerContext;

        public UpgradeUnitSystem(Contexts contexts) : base(contexts.player)
        {
            playerContext = contexts.player;
        }

        protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context)
        {
            return context.CreateCollector(PlayerMatcher.UpgradeUnitCmd);
        }

        protected override bool Filter(PlayerEntity entity)
        {
            return entity.hasUpgradeUnitCmd;
        }

        protected override void Execute(List<PlayerEntity> entities)
        {
            WalletService wallet = GameServices.Wallet;
            StatService stat = GameServices.Stat;
            PlayerEntity player = playerContext.playerDataEntity;

            foreach (PlayerEntity e in entities)
            {
                string unitUid = e.upgradeUnitCmd.unitUid;
                // The command is destroyed before validation, so an upgrade that is rejected is
                // not retried.
                e.Destroy();

                // A hero whose level is at or above its max is silently skipped.
                if (!player.playerUnits.units.TryGetValue(unitUid, out HeroData hero) || hero.level >= stat.GetMaxLevel(hero.id))
                {
                    continue;
                }

                // Costs and XP use the target level. A hero at level 3 is priced at level 4.
                int level = hero.level + 1;
                double meat = stat.GetUpgradeMeatCost(hero.id, level);
                double elixir = stat.GetUpgradeElixirCost(hero.id, level);
                // Both currencies are checked before any is spent, so a shortfall in either one
                // leaves the wallet untouched.
                if (!wallet.CanAfford("meat", meat) || !wallet.CanAfford("elixir", elixir))
                {
                    continue;
                }

                wallet.SpendCurrency("meat", meat);
                // Meat is always spent. Elixir is spent only when its cost is positive.
                if (elixir > 0)
                {
                    wallet.SpendCurrency("elixir", elixir);
                }
                // The analytics amount is meat only, cast to int, which truncates fractional
                // costs.
                AnalyticsUtils.SendEconSpendEvent("update", "meat", "hero", (int) meat, hero.id, level.ToString());

                hero.level = level;
                if (player.camp.units.TryGetValue(unitUid, out CampUnitData campUnit))
                {
                    campUnit.level = level;
                    GameEntity group = campUnit.entity;
                    // Disabled group and unit entities are skipped, so entities that were already
                    // destroyed are never written to.
                    if (group != null && group.isEnabled)
                    {
                        group.ReplaceLevel(level);
                        foreach (GameEntity unit in group.unitGroup.units)
                        {
                            if (unit.isEnabled) unit.ReplaceLevel(level);
                        }
                    }
                    // Camp is replaced with its same dictionary only when a camp copy exists, so
                    // its change still fires listeners.
                    player.ReplaceCamp(player.camp.units);
                }
                // Re-setting PlayerUnits lets UpgradeHeroQuestTrackerSystem see the level rise by
                // one for this uid.
                player.ReplacePlayerUnits(player.playerUnits.units);
                GameServices.Sync.Add(new UnitSync(new List<string> { unitUid }));

                AppServices.Audio.PlayEffect("upgrade_unit");
                GameUtils.AddXp(stat.GetUpgradeXPGain(hero.id, level));

                GameEvents.OnUnitUpgraded.Dispatch(new Dictionary<string, object> { { "unitUid", unitUid } });
            }
        }
    }
}
