/*
 * Decides whether a TryMerge candidate list leads to a merge. An entity with a merge id is matched
 * against candidates that have the same id. When at least two match, the first two become its
 * FinaliseMerge partners, which MergeSystem then completes.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace BrataRen.Prototype
{
    public class TryMergeSystem : ReactiveSystem<GameEntity>
    {
        public TryMergeSystem(IContext<GameEntity> context) : base(context)
        { }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) 
            => context.CreateCollector(GameMatcher.TryMerge);

        protected override bool Filter(GameEntity entity) => entity.hasTryMerge 
                                                             && entity.hasMergeId
                                                             && entity.isMergeable;

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var entity in entities)
            {
                // One list per entity, so matches never carry over to the next one in the batch.
                var mergeableEntities = new List<GameEntity>();
                // Skips entities already finalising, since Entitas throws when adding a component
                // that is already present.
                if (entity.hasFinaliseMerge || !entity.isMergeable)
                {
                    continue;
                }
                
                var mergeId = entity.mergeId.value;
                foreach (var otherEntity in entity.tryMerge.mergeableEntities)
                {
                    var otherEntityMergeId = otherEntity.mergeId.value;
                    if (mergeId == otherEntityMergeId)
                    {
                        mergeableEntities.Add(otherEntity);
                    }
                }
                
                // The candidate list normally starts with the entity itself, so one same-id
                // neighbour is enough: [A, B] with equal ids gives two matches, while [A] alone
                // gives one match and no merge.
                if (mergeableEntities.Count >= 2)
                {
                    var mergeEntities = new[]
                    {
                        mergeableEntities.ElementAt(0),
                        mergeableEntities.ElementAt(1)
                    };
                    
                    entity.AddFinaliseMerge(mergeEntities);
                }
            }
        }
    }
}
