/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IAutoBattleEnabledRemovedListener
{
    /// <summary>
    /// Removal counterpart of IAutoBattleEnabledListener; no payload.
    /// </summary>
    void OnAutoBattleEnabledRemoved(PlayerEntity entity);
}
