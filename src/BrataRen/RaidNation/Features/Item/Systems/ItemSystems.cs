using System.Collections.Generic;
using BrataRen.RaidNation.Player;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using Entitas;

namespace BrataRen.RaidNation.Features.Item.Systems
{
    /// <summary>
    /// Item commands in a fixed order: unequip-all runs before auto-equip, so the pair queued by
    /// the auto-equip button picks items from a cleared hero.
    /// </summary>
    public class ItemSystems : Feature
    {
        public ItemSystems(Contexts contexts)
        {
            Add(new UnEquipItemSystem(contexts));
            Add(new UnEquipAllSystem(contexts));
            Add(new EquipItemSystem(contexts));
            Add(new AutoEquipSystem(contexts));
            Add(new UpgradeItemSystem(contexts));
        }
    }

    /// <summary>
    /// Puts an owned item on a hero or takes it off: the item's in-use flag, the hero's equipment
    /// and, when the hero is placed in the camp, the camp unit's own equipment copy and its group
    /// entity.
    /// </summary>
    internal static class ItemEquipment
    {
        public static void Equip(PlayerEntity player, string unitUid, string itemKey)
        {
            ItemData item = player.items.dict[itemKey];
            item.inUse = true;
            player.playerUnits.units[unitUid].equipment[itemKey] = item;
            if (player.camp.units.TryGetValue(unitUid, out CampUnitData campUnit))
            {
                campUnit.equipment[itemKey] = item;
                ReplaceEquipment(campUnit);
            }
        }

        public static void UnEquip(PlayerEntity player, string unitUid, string itemKey)
        {
            if (player.items.dict.TryGetValue(itemKey, out ItemData item))
            {
                item.inUse = false;
            }
            player.playerUnits.units[unitUid].equipment.Remove(itemKey);
            if (player.camp.units.TryGetValue(unitUid, out CampUnitData campUnit))
            {
                campUnit.equipment.Remove(itemKey);
                ReplaceEquipment(campUnit);
            }
        }

        private static void ReplaceEquipment(CampUnitData campUnit)
        {
            if (campUnit.entity != null && campUnit.entity.isEnabled)
            {
                campUnit.entity.ReplaceEquipment(campUnit.equipment);
            }
        }

        /// <summary>
        /// Publishes the changed items and heroes and queues one item and one unit sync.
        /// </summary>
        public static void Publish(PlayerEntity player, List<string> changedItems, List<string> changedUnits)
        {
            player.ReplaceItems(player.items.dict);
            player.ReplaceCamp(player.camp.units);
            player.ReplacePlayerUnits(player.playerUnits.units);
            GameServices.Sync.Add(new ItemSync(changedItems));
            GameServices.Sync.Add(new UnitSync(changedUnits));
        }
    }
}
