/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ICollectResourceRemovedListener
{
    /// <summary>
    /// Removal counterpart of ICollectResourceListener; receives the entity only.
    /// </summary>
    void OnCollectResourceRemoved(GameEntity entity);
}
