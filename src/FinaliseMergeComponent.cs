/*
 * Holds the entities chosen to merge; MergeSystem reacts to it.
 */
using Entitas;

[Game]
public class FinaliseMergeComponent : IComponent
{
    public GameEntity[] mergedWithEntities;
}
