/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface INextBattleTimerListener
{
    /// <summary>
    /// The timer value is a float; pairs with INextBattleTimerRemovedListener.
    /// </summary>
    void OnNextBattleTimer(GameEntity entity, float value);
}
