using System.Collections.Generic;

namespace BrataRen.RaidNation.Services.Backend
{
    /// <summary>
    /// Sends only the listed item uids, each as a copy of the player's item; a uid no longer among
    /// the player's items is sent with a null value, marking it as removed.
    /// </summary>
    public class ItemSync : Sync
    {
        public ItemSync(List<string> changedItems)
        {
            type       = SyncType.COLLECTION;
            key        = SyncKeys.ITEM;
            serverType = "patch";

            Dictionary<string, ItemData> items = Contexts.sharedInstance.player.playerDataEntity.items.dict;
            changes = new Dictionary<string, object>();
            foreach (string itemKey in changedItems)
            {
                if (items.TryGetValue(itemKey, out ItemData item))
                {
                    changes[itemKey] = new ItemData() { id = item.id, level = item.level, xp = item.xp, inUse = item.inUse };
                }
                else
                {
                    changes[itemKey] = null;
                }
            }
        }
    }
}
