/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface INextBattleTimerRemovedListener
{
    /// <summary>
    /// Removal counterpart of INextBattleTimerListener; no timer value is passed.
    /// </summary>
    void OnNextBattleTimerRemoved(GameEntity entity);
}
