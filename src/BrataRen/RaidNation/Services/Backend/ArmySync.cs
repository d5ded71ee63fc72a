using System.Collections.Generic;
using BrataRen.RaidNation.Player;

namespace BrataRen.RaidNation.Services.Backend
{
    /// <summary>
    /// Sends the whole camp army, each unit uid with its position. Uses "replace", so units taken
    /// out of the camp disappear from the server's army.
    /// </summary>
    public class ArmySync : Sync
    {
        public ArmySync()
        {
            type       = SyncType.COLLECTION;
            key        = SyncKeys.ARMY;
            serverType = "replace";

            Dictionary<string, CampUnitData> camp = Contexts.sharedInstance.player.playerDataEntity.camp.units;
            changes = new Dictionary<string, object>();
            foreach (KeyValuePair<string, CampUnitData> unit in camp)
            {
                changes.Add(unit.Key, new ArmySyncData() { position = unit.Value.position });
            }
        }

        public class ArmySyncData
        {
            public Vector2Simplified position;
        }
    }
}
