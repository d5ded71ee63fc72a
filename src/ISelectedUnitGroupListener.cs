/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ISelectedUnitGroupListener
{
    /// <summary>
    /// Takes only the entity; pairs with ISelectedUnitGroupRemovedListener.
    /// </summary>
    void OnSelectedUnitGroup(GameEntity entity);
}
