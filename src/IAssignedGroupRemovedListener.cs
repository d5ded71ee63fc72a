/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IAssignedGroupRemovedListener
{
    /// <summary>
    /// Removal counterpart of IAssignedGroupListener; receives the entity only.
    /// </summary>
    void OnAssignedGroupRemoved(GameEntity entity);
}
