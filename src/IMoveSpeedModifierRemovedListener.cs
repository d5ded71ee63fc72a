/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IMoveSpeedModifierRemovedListener
{
    /// <summary>
    /// Removal counterpart; no multiplier or add value is passed.
    /// </summary>
    void OnMoveSpeedModifierRemoved(GameEntity entity);
}
