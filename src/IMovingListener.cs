/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IMovingListener
{
    /// <summary>
    /// Takes only the entity; position changes come through IPositionListener.
    /// </summary>
    void OnMoving(GameEntity entity);
}
