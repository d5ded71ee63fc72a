/*
 * Turns CreateChest request entities into chests. Each request's type, position and dropped flag
 * go to the entity service, together with a gold amount drawn at random from that chest type's
 * config. A chest sync is queued and the request entity is destroyed at once.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using UnityEngine;

namespace BrataRen.RaidNation
{
    [Config]
    public class ChestChanceComponent : IComponent
    {
        public float weight;
    }

    public class CreateChestSystem : ReactiveSystem<GameEntity>
    {
        public CreateChestSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.CreateChest));
        }

        protected override bool Filter(GameEntity entity)
        {
            return true;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var e in entities)
            {
                var type = e.createChest.type;
                GameServices.Entity.CreateMergeableChest(type, e.createChest.position, GetAmountOfGold(type), e.createChest.isDropped);
                GameServices.Sync.Add(new ChestSync());
                // The request is removed right away with Destroy instead of having its destroyed
                // flag set.
                e.Destroy();
            }
        }

        private int GetAmountOfGold(string chestId)
        {
            var chestConfig = ConfigManager.GetConfigEntity(chestId).chestDataConfig;
            // Unity's integer Random.Range excludes the upper bound. A config of 10 and 20 yields
            // 10 to 19, and equal bounds yield that value.
            return Random.Range(chestConfig.minAmountOfCoin, chestConfig.maxAmountOfCoin);
        }
    }
}
