/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IMovingRemovedListener
{
    /// <summary>
    /// Removal counterpart of IMovingListener; receives the entity only.
    /// </summary>
    void OnMovingRemoved(GameEntity entity);
}
