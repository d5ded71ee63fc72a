using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using Entitas;
using UnityEngine;

/// <summary>
/// Builds the camp world once: the background (which shows the current arena), the camp and chest
/// areas, the clouds, then the buildings, the army, the chests and the quests from the downloaded
/// player data. The Arena itself is kept by ArenaSystem and the camera entity by CameraSystem.
/// </summary>
public class InitializeGameSystem : IInitializeSystem
{
    private readonly GameContext gameContext;

    public InitializeGameSystem(Contexts contexts)
    {
        gameContext = contexts.game;
    }

    public void Initialize()
    {
        GameEntity background = gameContext.CreateEntity();
        background.AddPrefab(Constants.Prefab.BACKGROUND_BASE);
        background.AddPosition(Vector3.zero);

        // The areas must exist before the loaders: unit groups and chests are dragged inside them.
        GameEntity campArea = gameContext.CreateEntity();
        campArea.AddPrefab(Constants.Prefab.AREA);
        campArea.AddPosition(Constants.Game.CAMP_AREA_ORIGIN);
        campArea.AddArea(Constants.Game.CAMP_AREA_SIZE);
        campArea.isCampArea = true;

        GameEntity chestArea = gameContext.CreateEntity();
        chestArea.AddPosition(Constants.Game.CHEST_AREA_ORIGIN);
        chestArea.AddArea(Constants.Game.CHEST_AREA_SIZE);
        chestArea.isChestArea = true;

        // An upper and a lower cloud layer wait beside the camp for the trip to a battle.
        foreach (bool isUp in new[] { true, false })
        {
            GameEntity cloud = gameContext.CreateEntity();
            cloud.AddPrefab(Constants.Prefab.CLOUDS);
            cloud.AddPosition(Constants.Game.CLOUD_CAMP_POS);
            cloud.AddCloud(isUp);
        }

        // The player entity already exists (InitializePlayerSystem makes it when the systems are
        // built), so the army can be placed into its camp.
        RemoteData data = GameServices.Backend.PlayerData;
        new BuildingDataLoader().Execute(data);
        new CampDataLoader().Execute(data);
        new ChestDataLoader().Execute(data);
        new QuestDataLoader().Execute(data);
    }
}
