/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IRemainingTimeRemovedListener
{
    /// <summary>
    /// Removal counterpart of IRemainingTimeListener; no times are passed.
    /// </summary>
    void OnRemainingTimeRemoved(GameEntity entity);
}
