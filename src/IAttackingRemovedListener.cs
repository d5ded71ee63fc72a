/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IAttackingRemovedListener
{
    /// <summary>
    /// Removal counterpart of IAttackingListener; receives the entity only.
    /// </summary>
    void OnAttackingRemoved(GameEntity entity);
}
