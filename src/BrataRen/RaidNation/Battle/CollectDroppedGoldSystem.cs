using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Services;

namespace BrataRen.RaidNation.Battle
{
    /// <summary>
    /// Gold tapped during a battle is added to the session's collected gold, which
    /// BattleEndCheckSystem pays into the wallet with the rewards. The coin view plays its collect
    /// animation and then destroys the entity; a coin without a view goes at once.
    /// </summary>
    public class CollectDroppedGoldSystem : ReactiveSystem<GameEntity>
    {
        GameContext gameContext;

        public CollectDroppedGoldSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.DroppedGold, GameMatcher.Collect));
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasDroppedGold && entity.isCollect;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities)
            {
                // Once the battle is over, BattleEndCheckSystem has already counted the gold left
                // on the field.
                if (gameContext.isBattleActive && gameContext.hasBattleSession)
                {
                    gameContext.battleSession.data.collectedGold += entity.droppedGold.amount;
                    AppServices.Audio.PlayEffect("collect_gold");
                }

                if (!entity.hasView)
                {
                    entity.isDestroyed = true;
                }
            }
        }
    }
}
