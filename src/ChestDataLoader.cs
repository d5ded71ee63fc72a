/*
 * Recreates saved chests from remote player data, each with its stored type, position and gold and
 * with the dropped flag set. When the data has no chest list, no chest is created.
 */
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using UnityEngine;

public class ChestDataLoader : IDataLoader
{
    public ChestDataLoader()
    {
    }

    public void Execute(RemoteData data)
    {
        if (data?.playerData?.chests != null)
        {
            Load(data);
        }
    }

    private void Load(RemoteData data)
    {
        var entityService = GameServices.Entity;
        foreach (var chest in data.playerData.chests)
        {
            entityService.CreateMergeableChest(chest.type, chest.position, chest.goldAmount, true);
        }
    }
}
