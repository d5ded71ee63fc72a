/*
 * Handles finger release. With no battle running or completed and nothing held, a release over a
 * chest flags it for unlocking. With something held, the release drops it: PickUp is cleared and
 * the one-frame PutDown flag is set for InitiateMergeSystem. A held unit group is then either
 * removed from the camp or clamped into its area and saved with the camp. A PutDown collector lets
 * Cleanup clear that flag after the frame's systems have reacted, and TearDown deactivates the
 * collector.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.Unity;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace BrataRen.Prototype
{
    public class PutDownSystem : ReactiveSystem<InputEntity>, ICleanupSystem, ITearDownSystem
    {
        private GameContext gameContext;
        private PlayerContext playerContext;
        private ICollector<GameEntity> collector;
        
        public PutDownSystem(Contexts contexts) : base(contexts.input)
        {
            gameContext = contexts.game;
            playerContext = contexts.player;
            collector = contexts.game.CreateCollector(GameMatcher.PutDown);
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
            => context.CreateCollector(InputMatcher.FingerUp);

        protected override bool Filter(InputEntity entity) => entity.hasFingerUp;

        protected override void Execute(List<InputEntity> entities)
        {
            // The two branches exclude each other: this one needs nothing held, the next needs a
            // held entity, and this branch never changes isPickUp.
            if (!gameContext.isBattleActive && !gameContext.hasBattleCompleted && !gameContext.isPickUp)
            {
                var tappedObject = TryGetObject(entities);
                if (tappedObject != null && tappedObject.hasChest)
                {
                    tappedObject.isUnlockChest = true;
                    GameEvents.OnChestUnlocked.Dispatch(null);
                }
            }
            
            if (gameContext.isPickUp)
            {
                // pickUpEntity is the holder of the unique PickUp flag; clearing it and setting
                // PutDown hands the entity to InitiateMergeSystem.
                GameEntity entity = gameContext.pickUpEntity;
                entity.isPickUp = false;
                entity.isPutDown = true;
                // Every release input in this batch is flagged for destruction, not just the
                // first.
                for (int i = entities.Count - 1; i >= 0; i--)
                {
                    InputEntity inputEntity = entities[i];
                    inputEntity.isInputDestroy = true;
                }
                
                // A unit group dropped at x 0 or less is taken out of the camp; DragSystem leaves
                // its left side unclamped so that it can be dragged there.
                if (entity.position.value.x <= 0 && entity.hasUnitGroup)
                {
                    entity.isDestroyed = true;
                    foreach (var unitEntity in entity.unitGroup.units)
                    {
                        unitEntity.isDestroyed = true;
                    }

                    var campUnits = playerContext.playerDataEntity.camp.units;
                    var unitUid = entity.unitGroup.unitUid;
                    campUnits.Remove(unitUid);
                    AppServices.Audio.PlayEffect("remove_unit", 1f, 1f);
                    // ReplaceCamp receives the same dictionary after the removal so that camp
                    // change listeners fire.
                    playerContext.playerDataEntity.ReplaceCamp(playerContext.playerDataEntity.camp.units);
                }
                else
                {
                    Vector2 position = entity.position.value;
                    // Clamping runs before ReplacePosition, so the stored position is the clamped
                    // one.
                    position = CheckBounds(entity, position);
                    AppServices.Audio.PlayEffect("place_unit", 1f, 1f);
                    entity.ReplacePosition(position);
                    var units = playerContext.playerDataEntity.camp.units;
                    // Every camp unit's saved position is refreshed from its entity, not only the
                    // one that moved.
                    foreach (var unit in units)
                    {
                        unit.Value.position = unit.Value.entity.position.value;
                    }

                    playerContext.playerDataEntity.ReplaceCamp(playerContext.playerDataEntity.camp.units);

                    var parameters = new Dictionary<string, object>
                    {
                        { "unit_id", entity.id.value }
                    };

                    GameEvents.OnDragComplete.Dispatch(parameters);
                }

                // The camp changed (a unit group placed, moved or taken out), so the army is saved;
                // the bot editor's camp is not the player's.
                if (entity.hasUnitGroup && SceneManager.GetActiveScene().name != "BotEditor") GameServices.Sync.Add(new ArmySync());
            }
        }
        
        /// <summary>
        /// Clamps so that a box of the given size, centred at position plus offset, stays inside
        /// the area entity's rectangle. Example: area centre (0, 0) size (10, 6), entity size (2,
        /// 2), offset zero: x is limited to -4..4 and y to -2..2, so (5, -3) becomes (4, -2). When
        /// the entity is wider than the area, the upper bound is applied last and wins.
        /// </summary>
        private Vector2 CheckBounds(GameEntity entity, Vector2 position)
        {
            var area = entity.draggable.area;
            var size = entity.draggable.size;
            var offset = entity.draggable.offset;

            Vector2 min = (Vector2)area.position.value - area.area.size / 2f;
            Vector2 max = (Vector2)area.position.value + area.area.size / 2f;

            if (position.x < min.x + size.x / 2 - offset.x)
            {
                position.x = min.x + size.x / 2 - offset.x;
            }

            if (position.x > max.x - size.x / 2 - offset.x)
            {
                position.x = max.x - size.x / 2 - offset.x;
            }

            if (position.y < min.y + size.y / 2 - offset.y)
            {
                position.y = min.y + size.y / 2 - offset.y;
            }

            if (position.y > max.y - size.y / 2 - offset.y)
            {
                position.y = max.y - size.y / 2 - offset.y;
            }

            return position;
        }

        public void Cleanup()
        {
            // Clears the PutDown flag on every entity collected this frame, so the flag lasts one
            // frame and a later drop adds it again, which triggers InitiateMergeSystem anew.
            if (collector.count > 0)
            {
                foreach (var putDownEntity in collector.collectedEntities)
                {
                    if (putDownEntity != null)
                    {
                        if (putDownEntity.isPutDown)
                        {
                            putDownEntity.isPutDown = false;
                        }
                    }
                }
                
                collector.ClearCollectedEntities();
            }
        }

        public void TearDown()
        {
            collector.ClearCollectedEntities();
            collector.Deactivate();
        }
        
        private GameEntity TryGetObject(List<InputEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Inputs over GUI are skipped; the search radius is 0.4 world units, and only a
                // draggable chest that is not currently held is returned.
                if (entity.hasFingerUp && !entity.fingerUp.finger.IsOverGui)
                {
                    var mousePosition = entity.fingerUp.finger.GetWorldPosition();
                    var collidersFound = Physics2D.OverlapCircleAll(mousePosition, 0.4f);

                    foreach (var collider in collidersFound)
                    {
                        var entityLink = collider.transform.GetComponent<EntityLink>();
                        if(!entityLink) continue;
                        var gameEntity = ((GameEntity) entityLink.entity);
                        if (gameEntity.hasDraggable && gameEntity.hasChest && !gameEntity.isPickUp)
                        {
                            return gameEntity;
                        }
                    }
                }
            }

            return null;
        }
    }
}
