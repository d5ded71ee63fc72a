/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IBattleStartCountdownListener
{
    /// <summary>
    /// Receives the BattleStartCountdown values as of the event system run.
    /// </summary>
    void OnBattleStartCountdown(GameEntity entity, float timer);
}
