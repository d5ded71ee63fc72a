/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IAutoBattleEnabledListener
{
    /// <summary>
    /// Called when the player entity gains the AutoBattleEnabled flag.
    /// </summary>
    void OnAutoBattleEnabled(PlayerEntity entity);
}
