/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IDeadListener
{
    /// <summary>
    /// Takes only the entity; Dead is a flag with no payload.
    /// </summary>
    void OnDead(GameEntity entity);
}
