/*
 * Turns touches on the camp into either dragging a draggable chest or unit group, or a leftward
 * swipe that pans the camera and, past a threshold, starts a battle. Execute reads its three
 * collectors in a fixed order each frame. Finger-down chooses between picking and swiping,
 * finger-set moves the camera or marks the picked entity as picked up, and finger-up resets both.
 * isSwiping and pickEntity carry that choice from the down event to the up event. While a battle
 * is being entered, loaded or run, or the tutorial blocks swiping, all collected input is thrown
 * away.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UI.Menus;
using Game.Data.Export;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using Entitas;
using BrataRen.MenuSystem;

namespace BrataRen.Prototype
{
    public class SwipeSystem : IInitializeSystem, ITearDownSystem, IExecuteSystem
    {
        Contexts contexts;

        GameContext gameContext;
        InputContext inputContext;
        ICollector<InputEntity> downCollector;
        ICollector<InputEntity> setCollector;
        ICollector<InputEntity> upCollector;

        /// <summary>
        /// Set at finger-down when nothing pickable is under the finger. Cleared at the next
        /// finger-down and at finger-up.
        /// </summary>
        bool isSwiping;
        /// <summary>
        /// Entity found under the finger at finger-down. Cleared once it is marked picked up, or
        /// when the finger lifts.
        /// </summary>
        GameEntity pickEntity;

        public SwipeSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            inputContext = contexts.input;
        }

        /// <summary>
        /// The collectors are created here rather than in the constructor, so Execute and TearDown
        /// need Initialize to have run first. Each group leaves out entities already flagged
        /// InputDestroy.
        /// </summary>
        public void Initialize()
        {
            upCollector = inputContext.GetGroup(InputMatcher.AllOf(InputMatcher.FingerUp).NoneOf(InputMatcher.InputDestroy)).CreateCollector();
            setCollector = inputContext.GetGroup(InputMatcher.AllOf(InputMatcher.FingerSet).NoneOf(InputMatcher.InputDestroy)).CreateCollector();
            downCollector = inputContext.GetGroup(InputMatcher.AllOf(InputMatcher.FingerDown).NoneOf(InputMatcher.InputDestroy)).CreateCollector();
        }

        /// <summary>
        /// Pending entities are cleared before each collector is deactivated, so no collected input
        /// is held.
        /// </summary>
        public void TearDown()
        {
            downCollector.ClearCollectedEntities();
            downCollector.Deactivate();
            setCollector.ClearCollectedEntities();
            setCollector.Deactivate();
            upCollector.ClearCollectedEntities();
            upCollector.Deactivate();
        }
        public void Execute()
        {
            // The collectors are cleared, not just skipped, so touches made while blocked are not
            // replayed once the block lifts.
            if (gameContext.isEnterBattleCmd || gameContext.hasLoadBattle || gameContext.hasBattleSession || !GameServices.TutorialManager.CanSwipe())
            {
                downCollector.ClearCollectedEntities();
                setCollector.ClearCollectedEntities();
                upCollector.ClearCollectedEntities();
                return;
            }

            if (downCollector.count > 0)
            {
                // Each new touch starts with swiping off until the checks below turn it on.
                isSwiping = false;
                bool isDown = true;
                IEnumerable<InputEntity> fingers = downCollector.GetCollectedEntities<InputEntity>();
                var entities = fingers.ToList();
                foreach (var entity in entities)
                {
                    // A single finger that is disabled, already destroyed or over GUI cancels the
                    // whole down event, so neither a pick nor a swipe begins.
                    if (entity.isEnabled == false || entity.isInputDestroy || entity.isOnGUI)
                    {
                        isDown = false;
                        break;
                    }
                }

                if (isDown)
                {
                    // A pickable object under the finger wins; only an empty spot starts a swipe.
                    GameEntity pickObject = TryGetObject(entities);
                    if (pickObject != null)
                    {
                        pickEntity = pickObject;
                    }
                    else
                    {
                        isSwiping = true;
                    }
                }

                downCollector.ClearCollectedEntities();
            }

            if (setCollector.count > 0)
            {
                IEnumerable<InputEntity> fingers = setCollector.GetCollectedEntities<InputEntity>();
                foreach (var entity in fingers)
                {
                    if (isSwiping)
                    {
                        // Horizontal distance from where the touch began; a negative value means
                        // the finger moved left.
                        float deltaX = entity.fingerSet.finger.GetWorldPosition().x - entity.fingerSet.finger.GetStartWorldPosition().x;
                        // Units that are neither ally nor enemy. A leftward swipe acts only when
                        // at least one of them exists; with none, a red prompt is shown instead.
                        var unitGroup = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Unit).NoneOf(GameMatcher.Ally, GameMatcher.Enemy));

                        if (unitGroup.count > 0 && deltaX < 0)
                        {
                            // A battle starts when either the total displacement or this frame's
                            // horizontal world delta is below its constant. Otherwise the camera
                            // follows the finger.
                            if (deltaX < Constants.Game.SWIPE_THRESHOLD || entity.fingerSet.finger.GetWorldDelta().x < Constants.Game.SWIPE_SPEED_THRESHOLD)
                            {
                                // Creating the EnterBattleCmd entity makes the guard at the top of
                                // Execute discard input from the next frame on.
                                Main.Instance.menuManager.CloseAll();
                                GameEntity enterBattleCmd = gameContext.CreateEntity();
                                enterBattleCmd.isEnterBattleCmd = true;
                                AppServices.Audio.PlayEffect("swipe_to_battle");
                                GameServices.Sync.Add(new ArmySync());
                            }
                            else
                            {
                                // The camera x is the negated drag, so dragging 2 units left puts
                                // the camera at x = 2; z stays at -10.
                                gameContext.cameraEntity.ReplacePosition(new Vector3(-deltaX, 0f, -10f));
                            }
                        }
                        else if (unitGroup.count == 0)
                            GameUtils.CreateFloatingText(Constants.Game.CAMP_AREA_ORIGIN, Color.red, "Place Unit to Raid!", -1);
                    }
                    else if (pickEntity != null)
                    {
                        // World distance from the touch start. The 0.1 cutoff separates a still
                        // press from a drag.
                        float distance = (entity.fingerSet.finger.GetWorldPosition() - entity.fingerSet.finger.GetStartWorldPosition()).magnitude;
                        if (distance >= 0.1f)
                        {
                            pickEntity.isPickUp = true;
                            // Also raises the drop-here flag in the ui context.
                            Contexts.sharedInstance.ui.isDropHereUi = true;

                            // Picking up a unit group deselects whichever group was selected
                            // before.
                            if (pickEntity.hasUnitGroup && gameContext.isSelectedUnitGroup)
                            {
                                GameEntity previousSelectedUnitGroup = gameContext.selectedUnitGroupEntity;
                                previousSelectedUnitGroup.isSelectedUnitGroup = false;
                            }

                            // Clearing pickEntity makes this pick-up step run once per touch.
                            pickEntity = null;
                        }
                    }
                }
                setCollector.ClearCollectedEntities();
            }

            if (upCollector.count > 0)
            {
                if (isSwiping)
                {
                    isSwiping = false;
                    // The camera returns to x = 0 only if a swipe was in progress.
                    gameContext.cameraEntity.ReplacePosition(new Vector3(0f, 0f, -10f));
                }
                // Cleared on release even when the drag never reached 0.1 units, so a short press
                // leaves nothing picked.
                pickEntity = null;
                upCollector.ClearCollectedEntities();
            }
        }

        /// <summary>
        /// Goes through the fingers in order. Returns the first draggable chest or unit group that
        /// is neither picked up nor an ally, within 0.4 units of a finger's start position, or
        /// null.
        /// </summary>
        private GameEntity TryGetObject(IEnumerable<InputEntity> entities)
        {
            foreach (InputEntity entity in entities)
            {
                Vector3 clickPos = entity.fingerDown.finger.GetStartWorldPosition();
                Collider2D[] overlaps = Physics2D.OverlapCircleAll(clickPos, 0.4f);

                foreach (var overlap in overlaps)
                {
                    var entityLink = overlap.transform.GetComponent<Entitas.Unity.EntityLink>();
                    // Colliders whose object has no EntityLink are skipped.
                    if (!entityLink) continue;

                    GameEntity gameEntity = (GameEntity)entityLink.entity;
                    if (gameEntity.hasDraggable)
                    {
                        if (gameEntity.hasChest || gameEntity.hasUnitGroup)
                        {
                            if (!gameEntity.isPickUp && !gameEntity.isAlly)
                                return gameEntity;
                        }
                    }
                }
            }
            return null;
        }
    }
}
