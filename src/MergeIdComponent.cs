/*
 * Merge group key; TryMergeSystem merges entities whose values compare equal.
 */
using Entitas;

[Game]
public class MergeIdComponent : IComponent
{
    public string value;
}
