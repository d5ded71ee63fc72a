using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Services;

namespace BrataRen.RaidNation.Battle.Battle
{
    /// <summary>
    /// Runs the game at double speed while the battle session has SpeedUp, and remembers the
    /// player's choice in "battle_speed_up" for the next battle. When the session goes, the speed
    /// returns to normal.
    /// </summary>
    public class SpeedUpSystem : ReactiveSystem<GameEntity>
    {
        public SpeedUpSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.SpeedUp.AddedOrRemoved());
        }

        protected override bool Filter(GameEntity entity)
        {
            return true;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities)
            {
                GameServices.Time.TimeScale = entity.isSpeedUp ? 2f : 1f;

                // A destroyed session loses the flag too; that is not the player's choice.
                if (entity.isEnabled)
                {
                    AppServices.DB.SetBool("battle_speed_up", entity.isSpeedUp);
                }
            }
        }
    }
}
