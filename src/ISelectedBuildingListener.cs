/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ISelectedBuildingListener
{
    /// <summary>
    /// Takes only the entity; pairs with ISelectedBuildingRemovedListener.
    /// </summary>
    void OnSelectedBuilding(GameEntity entity);
}
