/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IBattleCompletedListener
{
    /// <summary>
    /// Receives the BattleCompleted values as of the event system run.
    /// </summary>
    void OnBattleCompleted(GameEntity entity, bool isWin);
}
