/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ISelectedUnitGroupRemovedListener
{
    /// <summary>
    /// Removal counterpart of ISelectedUnitGroupListener; receives the entity only.
    /// </summary>
    void OnSelectedUnitGroupRemoved(GameEntity entity);
}
