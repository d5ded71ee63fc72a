/*
 * Restores the player's army into the player entity's camp at load time. For each saved army
 * group, it looks up the unit record, copies its items, creates a unit group whose units are all
 * marked as heroes, and adds a CampUnitData entry keyed by unit uid. Without saved army data, it
 * creates one level-1 foot_soldiers group with no items at a fixed position and queues an army
 * sync.
 */
using System.Collections.Generic;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Player;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using UnityEngine;

public class CampDataLoader : IDataLoader
{
    public CampDataLoader()
    {
    }

    public void Execute(RemoteData data)
    {
        // Only data.army is null-checked. units and item are then indexed directly, so a uid
        // missing from either throws KeyNotFoundException.
        if (data?.army != null)
        {
            Load(data);
        }
        else
        {
            Create();
        }
    }

    private void Load(RemoteData data)
    {
        var allUnits = data.units;
        var allItemDatas = data.item;
        var playerEntity = Contexts.sharedInstance.player.playerDataEntity;

        foreach (var group in data.army)
        {
            var unitUid = group.Key;
            var unitData = allUnits[unitUid];
            var unitItemUids = unitData.items;
            // Items are copied into new ItemData objects keyed by uid. A uid repeated in one
            // unit's list would throw from Dictionary.Add.
            var itemData = new Dictionary<string, ItemData>();
            foreach (var unitItemUid in unitItemUids)
            {
                var item = allItemDatas[unitItemUid];
                itemData.Add(unitItemUid, new ItemData()
                {
                    id = item.id,
                    level = item.level,
                    xp = item.xp,
                    inUse = item.inUse
                });
            }

            var unitGroupEntity = GameServices.Entity.CreateUnitGroup(unitUid, unitData.id, unitData.level, itemData, group.Value.position, true, true);
            var units = unitGroupEntity.unitGroup.units;
            foreach (var unit in units)
            {
                unit.isHero = true;
            }

            // A repeated unit uid throws from Add. ReplaceCamp passes the same dictionary back
            // once per group so change events fire.
            playerEntity.camp.units.Add(unitUid, new CampUnitData(unitData.id, unitData.level, group.Value.position, itemData, unitGroupEntity));
            playerEntity.ReplaceCamp(playerEntity.camp.units);
        }
    }

    private void Create()
    {
        var entity = Contexts.sharedInstance.player.playerDataEntity;
        var unitGroupEntity = GameServices.Entity.CreateUnitGroup(Constants.Game.UNIT1_UID, "foot_soldiers", 1, new Dictionary<string, ItemData>(), new Vector2(6.5f, -0.5f), true, true);
        var units = unitGroupEntity.unitGroup.units;
        foreach (var unit in units)
        {
            unit.isHero = true;
        }

        entity.camp.units.Add(Constants.Game.UNIT1_UID, new CampUnitData("foot_soldiers", 1, new Vector2(6.5f, -0.5f), new Dictionary<string, ItemData>(), unitGroupEntity));
        entity.ReplaceCamp(entity.camp.units);
        // Only the default army queues an ArmySync; a restored army does not.
        GameServices.Sync.Add(new ArmySync());
    }
}
