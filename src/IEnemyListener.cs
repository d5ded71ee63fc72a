/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IEnemyListener
{
    /// <summary>
    /// Takes only the entity; read any enemy state from it.
    /// </summary>
    void OnEnemy(GameEntity entity);
}
