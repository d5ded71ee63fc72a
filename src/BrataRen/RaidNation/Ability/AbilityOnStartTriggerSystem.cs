using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace BrataRen.RaidNation.Ability
{
    /// <summary>
    /// Fires the on-start trigger once, when AddAbilitySystem gives a unit its first on-start
    /// effect at the start of the battle, against the unit's current target.
    /// </summary>
    public class AbilityOnStartTriggerSystem : ReactiveSystem<GameEntity>
    {
        private GameContext gameContext;

        public AbilityOnStartTriggerSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.OnStartTrigger);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasOnStartTrigger && !entity.isDead && !entity.isDestroyed;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities)
            {
                GameEntity target = entity.hasTarget ? entity.target.entity : null;
                Vector2 position = entity.hasView ? (Vector2)entity.view.controller.position : (Vector2)entity.position.value;
                AbilityTrigger.Fire(gameContext, entity.onStartTrigger.effects, entity, target, position);
            }
        }
    }
}
