/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IHealedListener
{
    /// <summary>
    /// Receives the entity alone; health values arrive through IHealthListener.
    /// </summary>
    void OnHealed(GameEntity entity);
}
