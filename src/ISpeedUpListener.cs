/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ISpeedUpListener
{
    /// <summary>
    /// Takes only the entity; pairs with ISpeedUpRemovedListener.
    /// </summary>
    void OnSpeedUp(GameEntity entity);
}
