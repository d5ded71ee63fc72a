/*
 * Strips every ability trigger component from entities that are Dead or Destroyed, running each
 * frame over a group built in Initialize. Each Remove is guarded by its has-check because Entitas
 * throws when removing a component the entity lacks, and an entity may carry any subset of the six
 * triggers. Dropping OnAttackTrigger also takes the entity out of the group that
 * AbilityOnAttackTriggerSystem iterates, so no further on-attack commands are made for it.
 */
using Entitas;
using UnityEngine;
using BrataRen.RaidNation.Battle;

namespace BrataRen.RaidNation.Ability
{
    public class AbilityCleanupSystem : IInitializeSystem, IExecuteSystem
    {
        private GameContext gameContext;
        private IGroup<GameEntity> units;

        public AbilityCleanupSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            units = gameContext.GetGroup(GameMatcher.AnyOf(GameMatcher.Dead, GameMatcher.Destroyed));
        }

        public void Execute()
        {
            foreach (GameEntity unit in units)
            {
                if (unit.hasOnDeathTrigger)
                {
                    unit.RemoveOnDeathTrigger();
                }
                if (unit.hasOnStartTrigger)
                {
                    unit.RemoveOnStartTrigger();
                }
                if (unit.hasOnAttackTrigger)
                {
                    unit.RemoveOnAttackTrigger();
                }
                if (unit.hasOnDamagedTrigger)
                {
                    unit.RemoveOnDamagedTrigger();
                }
                if (unit.hasOnPassiveTrigger)
                {
                    unit.RemoveOnPassiveTrigger();
                }
                if (unit.hasOnKillTrigger)
                {
                    unit.RemoveOnKillTrigger();
                }
            }
        }
    }
}
