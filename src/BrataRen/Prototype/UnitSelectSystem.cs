using System.Collections.Generic;
using BrataRen.RaidNation.Battle;
using BrataRen.RaidNation.Player;
using BrataRen.RaidNation.Services;
using Entitas;
using UnityEngine;

namespace BrataRen.Prototype
{
    /// <summary>
    /// A hero card dragged out of a list (UnitSelect: the hero's unit uid and the screen point)
    /// deploys that hero: its unit group appears under the finger, joins the camp and is picked up,
    /// so the drag carries on and the release puts it down (PutDownSystem). A hero already in the
    /// camp is not deployed twice, nor one past the arena's camp size (the bot editor has no arena).
    /// </summary>
    public class UnitSelectSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;
        private readonly PlayerContext playerContext;

        public UnitSelectSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            playerContext = contexts.player;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.UnitSelect);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasUnitSelect;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            PlayerEntity player = playerContext.playerDataEntity;
            foreach (GameEntity e in entities)
            {
                string unitUid = e.unitSelect.type;
                Dictionary<string, CampUnitData> camp = player.camp.units;
                if (gameContext.hasArena && camp.Count >= BattleUtils.GetCampSize())
                    GameUtils.CreateFloatingText(Constants.Game.CAMP_AREA_ORIGIN, Color.red, "Camp is full!");
                else if (!camp.ContainsKey(unitUid) && player.playerUnits.units.TryGetValue(unitUid, out HeroData hero))
                {
                    Vector2 position = gameContext.camera.comp.ScreenToWorldPoint(e.unitSelect.position);
                    // The camp unit keeps its own copy of the hero's equipment, as the camp loader does.
                    Dictionary<string, ItemData> equipment = new Dictionary<string, ItemData>(hero.equipment);
                    GameEntity unitGroup = GameServices.Entity.CreateUnitGroup(unitUid, hero.id, hero.level, equipment, position, true, true);
                    foreach (GameEntity unit in unitGroup.unitGroup.units)
                    {
                        unit.isHero = true;
                    }

                    camp.Add(unitUid, new CampUnitData(hero.id, hero.level, position, equipment, unitGroup));
                    player.ReplaceCamp(camp);
                    if (!gameContext.isPickUp)
                    {
                        unitGroup.isPickUp = true;
                    }
                }
                e.Destroy();
            }
        }
    }
}
