/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IFlyingRemovedListener
{
    /// <summary>
    /// Removal counterpart of IFlyingListener; receives the entity only.
    /// </summary>
    void OnFlyingRemoved(GameEntity entity);
}
