/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IChestRemovedListener
{
    /// <summary>
    /// Removal counterpart of IChestListener; receives the entity only.
    /// </summary>
    void OnChestRemoved(GameEntity entity);
}
