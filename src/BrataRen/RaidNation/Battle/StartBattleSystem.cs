/*
 * Runs the pre-battle countdown and, when it ends, turns grouped units into fighting units. While
 * a session has a countdown, each frame takes unscaled time off it and marks the battle active. At
 * zero the countdown is removed, which also drops the session from the group, so the start runs
 * only once. Starting the battle first gives every unit its stats and battle components. It then
 * queues an ability command for each unit ability and each equipped item, and destroys the groups.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Features.Item.Components;
using BrataRen.RaidNation.Services;

namespace BrataRen.RaidNation.Battle
{
    public class StartBattleSystem : IInitializeSystem,  IExecuteSystem
    {
        private GameContext gameContext;

        private IGroup<GameEntity> battleSessionGroup;
        private IGroup<GameEntity> unitGroup;
        private IGroup<GameEntity> unitGroupsGroup;

        public StartBattleSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            battleSessionGroup = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.BattleSession, GameMatcher.BattleStartCountdown));
            unitGroup = gameContext.GetGroup(GameMatcher.Unit);
            unitGroupsGroup = gameContext.GetGroup(GameMatcher.UnitGroup);
        }

        public void Execute()
        {
            if (battleSessionGroup.count > 0)
            {
                // GetSingleEntity expects exactly one session with a countdown.
                GameEntity session = battleSessionGroup.GetSingleEntity();

                // Unscaled delta time keeps the countdown independent of the game's time scale.
                float timer = session.battleStartCountdown.timer - GameServices.Time.UnscaledDeltaTime;
                session.ReplaceBattleStartCountdown(timer);

                if (timer <= 0)
                {
                    session.RemoveBattleStartCountdown();
                    StartBattle();
                }

                // This is set on every countdown frame, not only when the countdown ends.
                session.isBattleActive = true;
            }
        }

        private void StartBattle()
        {
            var unitGroups = unitGroupsGroup.GetEntities();
            var units = unitGroup.GetEntities();

            // Prepare units for battle
            foreach (GameEntity unit in units)
            {
                // Preparation must run before the loop below, since it reads each unit's assigned
                // group and that loop removes it.
                PrepareUnitForBattle(unit);
            }

            // Add unit abilities to battle
            foreach (GameEntity unitGroup in unitGroups)
            {
                List<GameEntity> unitEntities = unitGroup.unitGroup.units;
                // Equipment belongs to the group, so every unit in it gets an ability for every
                // equipped item.
                Dictionary<string, ItemData> equipments = unitGroup.hasEquipment ? unitGroup.equipment.items : null;
                foreach (GameEntity unitEntity in unitEntities)
                {
                    unitEntity.RemoveAssignedGroup();

                    string[] unitAbilities = ConfigManager.GetConfigEntity(unitEntity).unitConfig.abilities;
                    if (unitAbilities != null)
                    {
                        foreach (string abilityId in unitAbilities)
                        {
                            // Unit abilities use the unit's level and a rarity of 1, and each is
                            // queued as its own command entity.
                            gameContext.CreateEntity().AddAddAbilityCmd(unitEntity, abilityId, unitEntity.level.value, 1);
                        }
                    }

                    if (equipments != null)
                    {
                        foreach (var equipment in equipments)
                        {
                            ItemConfigComponent itemConfig = ConfigManager.GetConfigEntity(equipment.Value.id).itemConfig;
                            string abilityId = itemConfig.abilityId;
                            // Item abilities take the item's level and rarity instead.
                            gameContext.CreateEntity().AddAddAbilityCmd(unitEntity, abilityId, equipment.Value.level, itemConfig.rarity);
                        }
                    }
                }

                // A group is destroyed once all its units have their commands.
                unitGroup.isDestroyed = true;
            }
        }

        private void PrepareUnitForBattle(GameEntity entity)
        {
            Dictionary<string, ItemData> equipment = null;
            if (entity.assignedGroup.group.hasEquipment)
            {
                equipment = entity.assignedGroup.group.equipment.items;
            }

            // Each stat comes from the unit id, the level and the group's equipment, or no
            // equipment when the group has none.
            double hp = GameServices.Stat.GetUnitFinalStat(entity.id.value, entity.level.value, equipment, StatAttribute.HP);
            float at = (float)GameServices.Stat.GetUnitFinalStat(entity.id.value, entity.level.value, equipment, StatAttribute.AT);
            double atk = GameServices.Stat.GetUnitFinalStat(entity.id.value, entity.level.value, equipment, StatAttribute.ATK);
            float rng = (float)GameServices.Stat.GetUnitFinalStat(entity.id.value, entity.level.value, equipment, StatAttribute.RNG);
            float spd = (float)GameServices.Stat.GetUnitFinalStat(entity.id.value, entity.level.value, equipment, StatAttribute.SPD);
            float def = (float)GameServices.Stat.GetUnitFinalStat(entity.id.value, entity.level.value, equipment, StatAttribute.DEF);

            // The target starts empty, and TargetingSystem fills it once the unit is in battle.
            entity.AddTarget(null);
            entity.AddHealth(hp, hp);
            // The attack timer starts full, at the attack time.
            entity.AddAttackTimer(at);
            entity.AddAttacker(atk, at, rng);
            entity.AddMovement(spd);
            // Defence counts only when strictly between 0 and 1: 0.25 adds a resistance of 0.25,
            // while 0 or 1 adds none.
            if(def > 0 && def < 1)
                entity.AddHealthResistance(def);

            entity.isInBattle = true;
            // A near-zero speed marks the unit stationary.
            if (UnityEngine.Mathf.Abs(spd) < UnityEngine.Mathf.Epsilon)
                entity.isStationary = true;
        }
    }
}
