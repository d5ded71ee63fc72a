/*
 * Handles item upgrade commands. Each command names an item to upgrade and items to consume, and
 * spends gold worth the consumed items. The consumed items' XP is added to the item, whose level
 * rises while the XP covers each step. The consumed items are then removed, and the upgraded item
 * is written into every player unit and camp unit that has it equipped. Command entities are
 * flagged for destruction whether or not the gold sufficed, and one ItemSync with all changed keys
 * is queued after the batch.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Features.Item.Components;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

namespace BrataRen.RaidNation.Features.Item.Systems
{
    public class UpgradeItemSystem : ReactiveSystem<GameEntity>
    {
        private PlayerContext playerContext;
        
        public UpgradeItemSystem(Contexts context) : base(context.game)
        {
            playerContext = context.player;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.UpgradeItemsCmd);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasUpgradeItemsCmd;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            List<string> itemChanged = new List<string>();
            foreach (GameEntity e in entities)
            {
                var itemKey = e.upgradeItemsCmd.itemKey;
                var items = e.upgradeItemsCmd.items;
                
                var playerData = playerContext.playerDataEntity;
                var playerItems = playerData.items.dict;
                var upgradingItem = playerItems[itemKey];

                var config = ConfigManager.GetConfigEntity(upgradingItem.id).itemConfig;
                int goldToSpend = ItemHelper.GetGoldValue(items);

                if (GameServices.Wallet.CanAfford("gold", goldToSpend))
                {
                    GameServices.Wallet.SpendCurrency("gold", goldToSpend);
                    int currentLevel =  upgradingItem.level;
                    // GetItemXP reads the consumed items from the player's items, so it must run
                    // before they are removed further down.
                    var addedXp = GetItemXP(items);
                    addedXp += upgradingItem.xp;
                    int newLevel = upgradingItem.level;
                    
                    // Runs maxLevel minus the starting level times and raises newLevel at most
                    // once per pass, so a start below maxLevel ends at maxLevel at most; a pass
                    // that cannot afford the next step leaves XP untouched. Example: level 1, max
                    // 3, 150 XP, steps of 100 then 80: the first pass reaches level 2 with 50 XP,
                    // the second cannot pay 80, so the result is level 2 with 50 XP.
                    for (int level = newLevel; level < config.maxLevel; level++)
                    {
                        int upgradePoint = ItemHelper.GetUpgradePoint(upgradingItem.id, newLevel);
                        if (addedXp >= upgradePoint)
                        {
                            addedXp -= upgradePoint;
                            newLevel++;
                        }
                    }
                    
                    foreach (string item in items)
                    {
                        playerItems.Remove(item);
                        itemChanged.Add(item);
                    }

                    // Leftover XP stays on the item, including at max level.
                    upgradingItem.xp = addedXp;
                    upgradingItem.level = newLevel;
                    playerItems[itemKey] = upgradingItem;
                    playerData.ReplaceItems(playerItems);
                    itemChanged.Add(itemKey);

                    var units = playerData.playerUnits.units;

                    foreach (var unit in units)
                    {
                        foreach (var itemKV in unit.Value.equipment)
                        {
                            if (itemKey.Equals(itemKV.Key))
                            {
                                unit.Value.equipment[itemKV.Key] = upgradingItem;
                                // Break ends the loop right after writing into the dictionary
                                // being enumerated, so the enumerator is not advanced over the
                                // changed dictionary.
                                break;
                            }
                        }
                    }

                    var campUnits = playerData.camp.units;
                    
                    foreach (var unit in campUnits)
                    {
                        foreach (var itemKV in unit.Value.equipment)
                        {
                            if (itemKey.Equals(itemKV.Key))
                            {
                                unit.Value.equipment[itemKV.Key] = upgradingItem;
                                break;
                            }
                        }
                    }
                    
                    // Both dictionaries are passed back as they are so that the Replace calls
                    // raise change events.
                    playerData.ReplaceCamp(campUnits);
                    playerData.ReplacePlayerUnits(units);
                    if (newLevel > currentLevel)
                    {
                        AnalyticsUtils.SendItemUpgradeEvent(itemKey);
                    }

                    var args = new Dictionary<string, object>()
                    {
                        {"is_upgraded", newLevel > currentLevel}
                    };
                    GameEvents.OnItemUpgraded.Dispatch(args);
                }

                // This line is reached even when gold is short, so an unaffordable command is
                // dropped without any changes.
                e.isDestroyed = true;
            }
            
            // Queued once per batch, even when no item changed.
            GameServices.Sync.Add(new ItemSync(itemChanged));
        }

        /// <summary>
        /// For each consumed item, adds its config's xpAddition entry at index level minus 1, so
        /// levels count from 1; a level 2 item adds xpAddition[1].
        /// </summary>
        private float GetItemXP(List<string> items)
        {
            var playerData = playerContext.playerDataEntity;
            var playerItems = playerData.items.dict;

            float addedXp = 0;
            foreach (var itemKey in items)
            {
                var playerItem = playerItems[itemKey];
                var config = ConfigManager.GetConfigEntity(playerItem.id).itemConfig;
                addedXp += config.xpAddition[playerItem.level - 1];
            }

            return addedXp;
        }
    }
}
