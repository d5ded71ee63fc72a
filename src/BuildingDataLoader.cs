/*
 * Rebuilds buildings from remote data at load time. A level-1 summoner and barrack are created at
 * positions 0 and 1 on every load. Saved buildings are then recreated, with factory timers
 * advanced by the time since their last sync. Every remaining slot in Building.BUILDING_POSITIONS
 * gets an empty tile. Without saved buildings, only those tiles are created.
 */
using System.Collections.Generic;
using static Constants;
using BrataRen.Prototype;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using BrataRen.Framework.Core;
using BrataRen.Framework.Logger;
using UnityEngine;

public class BuildingDataLoader : IDataLoader
{
    private LogWriter logger;

    public BuildingDataLoader()
    {
        logger = GGLogger.GetLogWriter(GetType());
    }

    public void Execute(RemoteData data)
    {
        GameServices.Entity.CreateBuilding("summoner", 1, 0);
        GameServices.Entity.CreateBuilding("barrack", 1, 1);
        // A null data, playerData or buildings list falls back to the fresh layout.
        if (data?.playerData?.buildings != null)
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
        // Positions 0 and 1 start out reserved for the summoner and barrack, so no tile is placed
        // on them.
        var buildingPositions = new List<int>() {0, 1};
        foreach (var building in data.playerData.buildings)
        {
            var buildingEntity = GameServices.Entity.CreateBuilding(building.id, building.level, building.position);
            
            if (buildingEntity.hasResourceFactory)
            {
                // Offline progress: a saved timer of 3 with 100 elapsed gives a timer of 103.
                // ResourceFactorySystem then turns whole intervals into storage on its next run.
                var timePassed = TimeUtils.GetEpochTimestamp() - building.lastSyncEpoch;
                buildingEntity.resourceFactory.time = (building.timer + timePassed);
                buildingEntity.resourceFactory.storage = building.storage;
                logger.Info(
                    $"Building position: {building.position}, " +
                    $"Seconds Passed: {timePassed}, " +
                    $"LastSync {building.lastSyncEpoch}, " +
                    $"Timer: {building.timer}, " +
                    $"Current Epoch: {TimeUtils.GetEpochTimestamp()}");
            }

            buildingPositions.Add(building.position);
        }

        // With six slots and buildings at 0, 1 and 3, tiles are created at 2, 4 and 5.
        for (var position = 0; position < Building.BUILDING_POSITIONS.Length; position++)
        {
            if (!buildingPositions.Contains(position))
            {
                GameServices.Entity.CreateBuildingTile(position);
            }
        }
    }

    private void Create()
    {
        var buildingPositions = new List<int>() {0, 1};
        for (var i = 0; i < Building.BUILDING_POSITIONS.Length; i++)
        {
            if (buildingPositions.Contains(i))
                continue;
            GameServices.Entity.CreateBuildingTile(i);
        }
    }
}
