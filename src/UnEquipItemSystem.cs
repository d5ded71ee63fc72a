/*
 * Handles unequip commands. The item is removed from the hero's equipment and marked not in use in
 * the player's items. If the hero stands in the camp, the item is also removed from the camp unit
 * and its entity's Equipment is replaced. Each command entity is destroyed at once, and item and
 * unit syncs are queued after the batch with the keys that changed.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using UnityEngine;

public class UnEquipItemSystem : ReactiveSystem<GameEntity>
{
    private readonly PlayerContext playerContext;
    
    public UnEquipItemSystem(Contexts contexts) : base(contexts.game)
    {
        playerContext = contexts.player;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.UnEquipItemCmd));
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasUnEquipItemCmd;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        List<string> changedUnits = new List<string>();
        List<string> changedItems = new List<string>();
        foreach (GameEntity entity in entities)
        {
            string itemKey = entity.unEquipItemCmd.itemKey;
            string unitUid = entity.unEquipItemCmd.unitUid;
            
            Dictionary<string, HeroData> units = playerContext.playerDataEntity.playerUnits.units;
            HeroData hero = units[unitUid];

            // A command for an item the hero does not wear changes nothing, but the units are
            // still replaced and the command is destroyed.
            if (hero.equipment.ContainsKey(itemKey))
            {
                hero.equipment.Remove(itemKey);
                // The hero's own equipment changed, placed in the camp or not, so it is synced.
                if (!changedUnits.Contains(unitUid)) changedUnits.Add(unitUid);
                Dictionary<string, ItemData> items = playerContext.playerDataEntity.items.dict;
                if (items.ContainsKey(itemKey))
                {
                    var item = items[itemKey];
                    item.inUse = false;
                    items[itemKey] = item;
                    changedItems.Add(itemKey);
                }
                // Runs after every removal, even when the item key is not in the player's items.
                playerContext.playerDataEntity.ReplaceItems(items);
                
                var campUnits = playerContext.playerDataEntity.camp.units;
                if (campUnits.ContainsKey(unitUid))
                {
                    GameEntity unitEntity = campUnits[unitUid].entity;
                    Dictionary<string, ItemData> equipments = campUnits[unitUid].equipment;
                    // Only when the camp unit still holds the key is it removed and the entity's
                    // Equipment replaced, which refreshes that unit's entity.
                    if (equipments.ContainsKey(itemKey))
                    {
                        equipments.Remove(itemKey);
                        unitEntity.ReplaceEquipment(equipments);
                    }
                }
            }
            
            playerContext.playerDataEntity.ReplacePlayerUnits(units);
            // Destroys the command entity immediately instead of setting the isDestroyed flag.
            entity.Destroy();
        }
        
        GameServices.Sync.Add(new ItemSync(changedItems));
        GameServices.Sync.Add(new UnitSync(changedUnits));
    }
}
