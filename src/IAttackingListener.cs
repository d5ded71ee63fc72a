/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IAttackingListener
{
    /// <summary>
    /// Takes only the entity; Attacking is a flag with no payload.
    /// </summary>
    void OnAttacking(GameEntity entity);
}
