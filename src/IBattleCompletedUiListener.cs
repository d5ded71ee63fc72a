/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IBattleCompletedUiListener
{
    /// <summary>
    /// UI-context listener for a finished battle's result and rewards.
    /// </summary>
    void OnBattleCompletedUi(UiEntity entity, bool isWin, RewardsData rewards);
}
