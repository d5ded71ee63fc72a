using System.Collections.Generic;
using Entitas;

namespace BrataRen.Prototype
{
    /// <summary>
    /// Destroys the game entities marked Destroyed. It runs last, after the event systems have let
    /// their views return to the pool.
    /// </summary>
    public class DestroyEntitySystem : ReactiveSystem<GameEntity>
    {
        public DestroyEntitySystem(GameContext context) : base(context)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Destroyed);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isDestroyed;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity e in entities)
            {
                e.Destroy();
            }
        }
    }
}
