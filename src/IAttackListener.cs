/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IAttackListener
{
    /// <summary>
    /// Takes only the entity; Attack is a flag with no payload.
    /// </summary>
    void OnAttack(GameEntity entity);
}
