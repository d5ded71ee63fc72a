/*
 * Returns the scene from battle to camp when the BattleCompleted component is removed from the
 * game context. It marks every unit for destruction, recreates the player's camp units, resets the
 * camera and camp area, and destroys the battle-session entity.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.MenuSystem;
using BrataRen.RaidNation.Player;
using BrataRen.RaidNation.Services;
using UnityEngine;

public class CompleteBattleSystem : ReactiveSystem<GameEntity>, Entitas.IInitializeSystem
{
    private readonly GameContext gameContext;
    private readonly PlayerContext playerContext;

    private IGroup<GameEntity> unitGroup;

    public CompleteBattleSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = contexts.game;
        playerContext = contexts.player;
    }

    public void Initialize()
    {
        unitGroup = gameContext.GetGroup(GameMatcher.Unit);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.BattleCompleted.Removed());
    }

    protected override bool Filter(GameEntity entity)
    {
        // Every collected entity is accepted; Execute ignores the list and resets the whole scene
        // once per trigger.
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        ResetUnits();
        
        GameEntity mainCameraEntity = gameContext.cameraEntity;
        mainCameraEntity.cameraBounds.originX = 0f;
        mainCameraEntity.cameraBounds.originY = 0f;
        // Only the middle orthographic argument changes, to Constants.Input.MAX_ZOOM; size and
        // multiplier are kept.
        mainCameraEntity.ReplaceOrthographic(mainCameraEntity.orthographic.size, Constants.Input.MAX_ZOOM,
            mainCameraEntity.orthographic.multiplier);

        GameEntity campArea = gameContext.campAreaEntity;
        campArea.ReplaceArea(Constants.Game.CAMP_AREA_SIZE);
        campArea.ReplacePosition(Constants.Game.CAMP_AREA_ORIGIN);
        
        gameContext.battleSessionEntity.Destroy();
    }

    private void ResetUnits()
    {
        // The snapshot is taken before the camp units are recreated, so only units that existed
        // before this reset get the destroyed flag.
        GameEntity[] entities = unitGroup.GetEntities();
        foreach (var entity in entities)
        {
            entity.isDestroyed = true;
        }

        Dictionary<string, CampUnitData> campUnits = playerContext.playerDataEntity.camp.units;
        foreach (var campUnit in campUnits)
        {
            GameEntity unitEntity = GameServices.Entity.CreateUnitGroup(campUnit.Key, campUnit.Value.id, campUnit.Value.level, campUnit.Value.equipment , campUnit.Value.position,true, true);
            // The camp data keeps a reference to its freshly created unit entity.
            campUnit.Value.entity = unitEntity;
        }
    }
}
