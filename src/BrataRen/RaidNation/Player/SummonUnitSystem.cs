/*
 * Handles summon commands set on player entities. Each command is destroyed first. The system then
 * checks that summonable types exist and that the summon cost in hero_currency can be paid. It
 * spends the currency, adds a level-1 hero under a fresh GUID uid and re-sets PlayerUnits so that
 * reactive systems see the change. Finally it queues a UnitSync, plays a sound and dispatches
 * OnSummoned with the uid and type id.
 */
using System;
using System.Collections.Generic;
using BrataRen.Prototype;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using Entitas;
using Random = UnityEngine.Random;

namespace BrataRen.RaidNation.Player
{
    /// <summary>
    /// Reacts to SummonCmd entities: for the summon cost in hero currency, adds a level-1 hero of
    /// a random type from the academy levels the player has reached, leaving out the types the
    /// tutorial keeps from being summoned.
    /// </summary>
    public class SummonUnitSystem : ReactiveSystem<PlayerEntity>
    {
        private readonly PlayerContext playerContext;

        public SummonUnitSystem(Contexts contexts) : base(contexts.player)
        {
            playerContext = contexts.player;
        }

        protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context)
        {
            return context.CreateCollector(PlayerMatcher.SummonCmd);
        }

        protected override bool Filter(PlayerEntity entity)
        {
            return entity.isSummonCmd;
        }

        protected override void Execute(List<PlayerEntity> entities)
        {
            WalletService wallet = GameServices.Wallet;
            PlayerEntity player = playerContext.playerDataEntity;

            foreach (PlayerEntity e in entities)
            {
                // Destroying the command before the checks means that a summon the player cannot
                // afford is dropped, not retried.
                e.Destroy();

                int cost = GameUtils.GetSummonCost();
                List<string> unitTypes = GetSummonableUnits(player.playerLevel.level);
                // The cost and the type list are re-read for every command, so several commands in
                // one batch each pay in turn until the currency runs out.
                if (unitTypes.Count == 0 || !wallet.CanAfford("hero_currency", cost))
                {
                    continue;
                }

                // Random.Range with int arguments excludes the upper bound, so each listed type is
                // picked with equal chance.
                string unitId = unitTypes[Random.Range(0, unitTypes.Count)];
                string unitUid = Guid.NewGuid().ToString();

                wallet.SpendCurrency("hero_currency", cost);
                AnalyticsUtils.SendEconSpendEvent("buy", "hero_currency", "hero", cost, unitId, "1");

                // Dictionary.Add throws on a duplicate key. A new GUID is the uid, so the key is
                // new.
                player.playerUnits.units.Add(unitUid, new HeroData { id = unitId, level = 1, equipment = new Dictionary<string, ItemData>() });
                // The same dictionary is passed back to Replace so the component change fires
                // collectors such as the unlock-hero and upgrade-hero quest trackers.
                player.ReplacePlayerUnits(player.playerUnits.units);
                GameServices.Sync.Add(new UnitSync(new List<string> { unitUid }));

                AppServices.Audio.PlayEffect("buy_hero");
                // Listeners read the keys "unitUid" and "unit_id" from this payload.
                GameEvents.OnSummoned.Dispatch(new Dictionary<string, object> { { "unitUid", unitUid }, { "unit_id", unitId } });
            }
        }

        /// <summary>
        /// The unit types of every academy level up to the player's level (academy level 1 is row
        /// 0), once each.
        /// </summary>
        private static List<string> GetSummonableUnits(int playerLevel)
        {
            // Each row holds the unit types one academy level unlocks.
            string[][] levels = ConfigManager.GetConfigEntity(Constants.ConfigKey.ACADEMY_LEVEL_DATA).academyLevelDataConfig.unitTypes;
            List<string> excluded = GameServices.TutorialManager.GetNonSummonableUnits();
            List<string> unitTypes = new List<string>();
            // The loop stops at whichever ends first. With playerLevel 2 and five rows, only rows
            // 0 and 1 are read. A playerLevel of 0 or less yields an empty list, and Execute then
            // skips the summon.
            for (int i = 0; i < levels.Length && i < playerLevel; i++)
            {
                foreach (string unitType in levels[i])
                {
                    // A null exclusion list excludes nothing. The Contains check keeps a type
                    // listed in several rows to one entry, so every type has the same chance.
                    if (!unitTypes.Contains(unitType) && (excluded == null || !excluded.Contains(unitType)))
                    {
                        unitTypes.Add(unitType);
                    }
                }
            }
            return unitTypes;
        }
    }
}
