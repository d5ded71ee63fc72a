/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IInBattleListener
{
    /// <summary>
    /// Paired with IInBattleRemovedListener for when the flag is cleared.
    /// </summary>
    void OnInBattle(GameEntity entity);
}
