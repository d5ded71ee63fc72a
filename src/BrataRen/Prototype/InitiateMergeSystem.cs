/*
 * Starts a merge attempt when an entity is dropped: on a PutDown flag it gathers mergeable
 * entities within one world unit of the dropped one and attaches them as a TryMerge list, which
 * TryMergeSystem then evaluates. A second collector records each entity that receives TryMerge so
 * Cleanup can remove the component again. The list therefore lasts from this Execute through the
 * cleanup pass. TearDown empties and deactivates that collector.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Entitas.Unity;
using UnityEngine;

namespace BrataRen.Prototype
{
    public class InitiateMergeSystem : ReactiveSystem<GameEntity>, ICleanupSystem, ITearDownSystem
    {
        /// <summary>
        /// Gathers entities that received TryMerge; only Cleanup and TearDown read it.
        /// </summary>
        private ICollector<GameEntity> tryMergeGroup;
        public InitiateMergeSystem(GameContext context) : base(context)
        {
            tryMergeGroup = context.CreateCollector(GameMatcher.TryMerge);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) 
            => context.CreateCollector(GameMatcher.PutDown);

        protected override bool Filter(GameEntity entity) => entity.isPutDown;

        protected override void Execute(List<GameEntity> entities)
        {
            // Only the first dropped entity gets a merge attempt; PutDown is a unique flag, so one
            // entity is expected here.
            var entity = entities.First();
            
            var mergeableEntities = GetIntersectingEntities(entity);
            entity.AddTryMerge(mergeableEntities);
        }
        
        private List<GameEntity> GetIntersectingEntities(GameEntity putDownEntity)
        {
            var entities = new List<GameEntity>();
            // Uses a radius of 1 around the dropped entity's position; colliders without an
            // EntityLink are skipped, and only linked entities flagged Mergeable are kept.
            var colliders = Physics2D.OverlapCircleAll(putDownEntity.position.value, 1);
            foreach (var collider in colliders)
            {
                var entityLink = collider.transform.GetComponent<EntityLink>();
                if(!entityLink) continue;
                var otherEntity = ((GameEntity) entityLink.entity);
                if (otherEntity.isMergeable)
                {
                    entities.Add(otherEntity);
                }
            }
            // The held entity's own collider is still off (physics comes back with the PickUp-removed event later this frame).
            if (putDownEntity.isMergeable && !entities.Contains(putDownEntity)) entities.Insert(0, putDownEntity);

            return entities;
        }

        public void Cleanup()
        {
            if (tryMergeGroup.count <= 0) return;
            
            foreach (var mergeableEntity in tryMergeGroup.collectedEntities)
            {
                // Skips entities whose TryMerge is already gone, so RemoveTryMerge is only called
                // when the component is present.
                if(!mergeableEntity.hasTryMerge) continue;
                
                mergeableEntity.RemoveTryMerge();
            }
            
            tryMergeGroup.ClearCollectedEntities();
        }

        public void TearDown()
        {
            tryMergeGroup.ClearCollectedEntities();
            tryMergeGroup.Deactivate();
        }
    }
}
