/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IBattleStartCountdownRemovedListener
{
    /// <summary>
    /// Removal counterpart of IBattleStartCountdownListener; receives the entity only.
    /// </summary>
    void OnBattleStartCountdownRemoved(GameEntity entity);
}
