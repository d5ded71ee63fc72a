/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ISelectedBuildingRemovedListener
{
    /// <summary>
    /// Removal counterpart of ISelectedBuildingListener; receives the entity only.
    /// </summary>
    void OnSelectedBuildingRemoved(GameEntity entity);
}
