using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Services;
using UnityEngine;

namespace BrataRen.RaidNation.Battle
{
    /// <summary>
    /// A dying enemy whose unit config has a DropGoldConfig leaves that much gold where it fell,
    /// for the player to tap.
    /// </summary>
    public class DropGoldSystem : ReactiveSystem<GameEntity>
    {
        public DropGoldSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Dead);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isDead && entity.isEnemy && entity.hasId && entity.GetConfigEntity().hasDropGoldConfig;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities)
            {
                Vector3 position = entity.hasView ? entity.view.controller.position : entity.position.value;
                GameServices.Entity.CreateDroppedGold(position, entity.GetConfigEntity().dropGoldConfig.amount);
            }
        }
    }
}
