/*
 * Builds the battle scene once a LoadBattle component is added. Existing units become allied
 * heroes, and the player's camp army is serialized for analytics and a new battle info entity.
 * Enemy units are created from the opponent's JSON army. Music, camera bounds and zoom, and the
 * play area are then switched to the battle area.
 */
using System.Collections.Generic;
using Entitas;
using Newtonsoft.Json;
using BrataRen.RaidNation.Services.Backend;
using UnityEngine;
using System.Security.Policy;
using System;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Player;

namespace BrataRen.RaidNation.Battle
{
    public class LoadBattleSystem : ReactiveSystem<GameEntity>, IInitializeSystem
    {
        readonly PlayerContext playerContext;
        readonly GameContext gameContext;

        IGroup<GameEntity> unitGroup;

        public LoadBattleSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            playerContext = contexts.player;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            // Reacts to every LoadBattle addition; Filter accepts every collected entity.
            return context.CreateCollector(GameMatcher.LoadBattle);
        }

        protected override bool Filter(GameEntity entity)
        {
            return true;
        }

        public void Initialize()
        {
            unitGroup = gameContext.GetGroup(GameMatcher.Unit);
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // GetEntities takes a snapshot before CreateEnemies adds units, so only pre-existing
            // units get the ally flag.
            GameEntity[] units = unitGroup.GetEntities();
            foreach (GameEntity unit in units)
            {
                unit.isAlly = true;
                unit.isHero = true;
            }

            List<SaveUnitData> allyUnits = new List<SaveUnitData>();
            Dictionary<string, CampUnitData> playerUnits = playerContext.playerDataEntity.camp.units;
            foreach (KeyValuePair<string, CampUnitData> unit in playerUnits)
            {
                allyUnits.Add(new SaveUnitData(unit.Key, unit.Value.id, unit.Value.level, unit.Value.position, unit.Value.equipment));
            }

            // LoadBattle is unique, so the collector is expected to hold a single entity.
            MatchData battleData = entities.SingleEntity().loadBattle.data;
            string allyArmy = JsonConvert.SerializeObject(allyUnits);

            AnalyticsUtils.SendBattleStartEvent(battleData.opponentName, allyArmy, battleData.opponentArmy);

            CreateEnemies(battleData);

			// Records the battle start with Time.time, next to both armies as JSON.
			gameContext.CreateEntity().AddBattleInfo(battleData.opponentName, allyArmy, battleData.opponentArmy, Time.time);
            AppServices.Audio.PlayMusic("battle_music");
            

            GameEntity camera = gameContext.cameraEntity;
            camera.cameraBounds.originX = Constants.Game.BATTLE_AREA_ORIGIN.x; 
			camera.cameraBounds.originY = 0f;
			// Keeps the current size and multiplier and only sets the zoom limit to the input
			// maximum.
			camera.ReplaceOrthographic (camera.orthographic.size, Constants.Input.MAX_ZOOM, camera.orthographic.multiplier);

            GameEntity campAreaEntity = gameContext.campAreaEntity;
            campAreaEntity.ReplaceArea(Constants.Game.BATTLE_AREA_SIZE);
            campAreaEntity.ReplacePosition(Constants.Game.BATTLE_AREA_ORIGIN);
        }

        void CreateEnemies(MatchData data)
        {
            BattleResponseUnitData[] enemyUnits = JsonConvert.DeserializeObject<BattleResponseUnitData[]>(data.opponentArmy);

            foreach (BattleResponseUnitData unit in enemyUnits)
            {
                // Mirrors each unit to the right of the battle origin x. Example: origin 100 and
                // unit x 30 give 100 + 70 = 170, while unit x 130 stays at 130.
                float posX = Constants.Game.BATTLE_AREA_ORIGIN.x + Mathf.Abs(Constants.Game.BATTLE_AREA_ORIGIN.x - unit.position.x);
                Dictionary<string, ItemData> items = new Dictionary<string, ItemData>();
                if(unit.items != null)
                {
                    foreach (BattleResponseItemData item in unit.items)
                    {
                        // Each item gets a fresh GUID key, is marked in use and starts with zero
                        // xp.
                        items.Add(Guid.NewGuid().ToString(), new ItemData { id = item.id, inUse = true, level = item.level, xp = 0 });
                    }
                }

                GameEntity unitGroup = GameServices.Entity.CreateUnitGroup(Guid.NewGuid().ToString(), unit.id, unit.level, items, new Vector2(posX, unit.position.y), false, false);
                unitGroup.isEnemy = true;
                List<GameEntity> units = unitGroup.unitGroup.units;

                GameEntity battleGroup = gameContext.CreateEntity();
                // Each enemy group gets its own battle group, whose alive count starts at zero and
                // rises by one per member.
                battleGroup.AddBattleGroup(0);
                foreach (GameEntity u in units)
                {
                    u.isEnemy = true;
                    u.isHero = true;
                    // A member's position is the group position plus the member's offset within
                    // its assigned group.
                    u.ReplacePosition((Vector2)unitGroup.position.value + u.assignedGroup.position);
                    u.AddBattleGroupMember(battleGroup);
                    battleGroup.battleGroup.aliveAmount++;
                }
            }
        }
    }
}
