/*
 * Deactivates every effect on units that are dead and still carry an Effects list. EffectSystems
 * adds this system first, so the per-type effect systems run OnRemoved for these effects in the
 * same pass.
 */
using Entitas;
using UnityEngine;

namespace BrataRen.RaidNation.Effect
{
    public class EffectDeadCleanupSystem : Entitas.IInitializeSystem, Entitas.IExecuteSystem
    {
        private GameContext gameContext;

        private IGroup<GameEntity> deadGroup;

        public EffectDeadCleanupSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            deadGroup = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Effects, GameMatcher.Dead));
        }

        public void Execute()
        {
            GameEntity[] entities = deadGroup.GetEntities();
            foreach (var entity in entities)
            {
                var effectEntities = entity.effects.effectEntities;
                foreach (var effectEntity in effectEntities)
                {
                    // isEnabled is false for an entity that was already destroyed; such stale
                    // entries are only logged, not flagged.
                    if (effectEntity.isEnabled)
                        effectEntity.isEffectDeactivated = true;
                    else
                        Debug.LogWarning(">>> effect bug");
                }
            }
        }
    }
}
