/*
 * Completes merges: for each entity given FinaliseMerge it flags the entity and its chosen
 * partners for destruction, reports the merge, plays sound and particles, and spawns the
 * configured merge output chest at the entity's position. Example: dropped chest A with same-id
 * neighbours B and C yields partners [A, B], so A and B are flagged, C stays, and one new chest
 * appears where A was.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Services;
using UnityEngine;

namespace BrataRen.Prototype
{
    public class MergeSystem : ReactiveSystem<GameEntity>
    {
        public MergeSystem(GameContext context) : base(context)
        { }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) 
            => context.CreateCollector(GameMatcher.FinaliseMerge);

        protected override bool Filter(GameEntity entity) => entity.hasFinaliseMerge;

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var entity in entities)
            {
                foreach (var otherEntity in entity.finaliseMerge.mergedWithEntities)
                {
                    // The partner array can contain the entity itself, because InitiateMergeSystem
                    // puts the dropped entity first in the candidate list.
                    otherEntity.isDestroyed = true;
                }

                var mergeId = ConfigManager.GetConfigEntity(entity).chestDataConfig.mergeId;

                AnalyticsUtils.SendMergeEvent(mergeId);
                AppServices.Audio.PlayEffect("merge1", 1f, 1f);
                GameServices.VFX.Play("Prefabs/VFX/MergeParticle", entity.position.value);
                entity.isDestroyed = true;

                var mergedChestEntityId = ConfigManager.GetConfigEntity(entity).chestDataConfig.mergeOutputId;
                GameUtils.CreateChest(mergedChestEntityId, true, entity.position.value);
            }
        }
    }
}
