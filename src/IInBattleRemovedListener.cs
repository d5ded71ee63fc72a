/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IInBattleRemovedListener
{
    /// <summary>
    /// Removal counterpart of IInBattleListener; no payload.
    /// </summary>
    void OnInBattleRemoved(GameEntity entity);
}
