/*
 * Treats a lifted finger that is not over GUI as a tap on the world. It finds the first tappable
 * entity within 0.2 units and updates selection, collection and popups from it. Tapping empty
 * space clears both the building and the unit-group selection, then returns. Outside battle
 * states, a tap can open the summon or heroes popup, select or toggle buildings and unit groups,
 * and flag factories with stored resources for collection. Dropped gold is flagged for collection
 * in any state. When an entity was hit, every input entity in the batch is flagged InputDestroy at
 * the end.
 */
using System.Collections.Generic;
using UnityEngine;
using BrataRen.RaidNation.Services;
using UI.Menus;
using BrataRen.MenuSystem;
using Game.Data.Export;
using Entitas;

namespace BrataRen.Prototype
{
    public class TapSystem : ReactiveSystem<InputEntity>
    {
        GameContext context;
        public TapSystem(Contexts contexts) : base(contexts.input)
        {
            context = contexts.game;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            // Fires when FingerUp is added to an input entity.
            return context.CreateCollector(InputMatcher.FingerUp);
        }

        protected override bool Filter(InputEntity entity)
        {
            // Lifts over GUI are dropped here, so taps on menus do not reach world objects.
            return (entity.fingerUp.finger.IsOverGui == false);
        }

        protected override void Execute(List<InputEntity> entities)
        {
            GameEntity tapEntity = TryTapObject(entities);

            if (tapEntity == null)
            {
                if (context.isSelectedBuilding)
                {
                    context.selectedBuildingEntity.isSelectedBuilding = false;
                }

                if (context.isSelectedUnitGroup)
                {
                    context.selectedUnitGroupEntity.isSelectedUnitGroup = false;
                }

                return;
            }

            // This check sits before the battle-state check, so dropped gold can be collected
            // during a battle.
            if (tapEntity.hasDroppedGold && !tapEntity.isCollect)
            {
                tapEntity.isCollect = true;
            }

            // Everything in this block is skipped while a battle is being entered, is active or
            // has a session.
            if (!context.isEnterBattleCmd && !context.isBattleActive && !context.hasBattleSession)
            {
                if (tapEntity.hasBuilding)
                {
                    AppServices.Audio.PlayEffect("tap");
                    if (tapEntity.isSummoner)
                    {
                        AnalyticsUtils.SendUIEvent("summon", GetType().Name);
                        Main.Instance.menuManager.Present<UI.Menus.SummonPopup>(false);
                    }
                    else if (tapEntity.isBarrack)
                    {
                        AnalyticsUtils.SendUIEvent("barrack", GetType().Name);
                        Main.Instance.menuManager.Present<BrataRen.MenuSystem.HeroesPopup>(false);
                    }
                }

                if (tapEntity.hasUnitGroup)
                {
                    AppServices.Audio.PlayEffect("tap");
                    // Tapping the group that is already selected clears it and then sets it again,
                    // so it stays selected.
                    if (context.isSelectedUnitGroup)
                    {
                        GameEntity previousSelectedUnitGroup = context.selectedUnitGroupEntity;
                        previousSelectedUnitGroup.isSelectedUnitGroup = false;
                        tapEntity.isSelectedUnitGroup = true;
                    }
                    else
                    {
                        tapEntity.isSelectedUnitGroup = true;
                    }
                }
                else
                {
                    // A tap on anything other than a unit group drops the unit-group selection.
                    if (context.isSelectedUnitGroup)
                    {
                        context.selectedUnitGroupEntity.isSelectedUnitGroup = false;
                    }
                }

                // Only a factory holding more than zero stored resources is flagged for
                // collection.
                if (tapEntity.hasResourceFactory && tapEntity.resourceFactory.storage > 0)
                {
                    tapEntity.isCollect = true;
                }
                if (tapEntity.hasBuilding || tapEntity.hasBuildingTile)
                {
                    if (context.isSelectedBuilding)
                    {
                        GameEntity previousSelectedBuilding = context.selectedBuildingEntity;
                        previousSelectedBuilding.isSelectedBuilding = false;
                        // Tapping the selected building a second time deselects it, because the
                        // previous building equals tapEntity and is not selected again.
                        if (previousSelectedBuilding != tapEntity)
                        {
                            tapEntity.isSelectedBuilding = true;
                        }
                    }
                    else
                    {
                        tapEntity.isSelectedBuilding = true;
                    }
                }
                else
                {
                    if (context.isSelectedBuilding)
                    {
                        context.selectedBuildingEntity.isSelectedBuilding = false;
                    }
                }
            }

            for (int i = entities.Count - 1; i >= 0; --i)
            {
                InputEntity entity = entities[i];
                entity.isInputDestroy = true;
            }
        }

        /// <summary>
        /// Goes through the fingers in order and returns the first tappable entity that is neither
        /// picked up nor an ally, within 0.2 units of the lift position, or null. The radius is
        /// half the 0.4 used for picking up in SwipeSystem.
        /// </summary>
        private GameEntity TryTapObject(List<InputEntity> entities)
        {
			foreach (InputEntity entity in entities)
			{
				Vector3 clickPos = entity.fingerUp.finger.GetWorldPosition();
				Collider2D[] overlaps = Physics2D.OverlapCircleAll(clickPos, 0.2f);
				foreach (var overlap in overlaps)
				{
                    var entityLink = overlap.transform.GetComponent<Entitas.Unity.EntityLink>();
                    if (!entityLink) continue;

                    GameEntity gameEntity = (GameEntity)entityLink.entity;

                    if (gameEntity.isTapable && !gameEntity.isPickUp && !gameEntity.isAlly)
                    {
                        return gameEntity;
                    }
				}
			}

			return null;
        }
    }
}
