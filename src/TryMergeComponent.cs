/*
 * Merge candidates near a dropped entity, kept until InitiateMergeSystem's cleanup.
 */
using System.Collections.Generic;
using Entitas;

[Game]
public class TryMergeComponent : IComponent
{
    public List<GameEntity> mergeableEntities;
}
