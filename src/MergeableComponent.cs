/*
 * Flag that lets an entity take part in merge searches and merges.
 */
using Entitas;

[Game]
public class MergeableComponent : IComponent
{
}
