/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IBurningRemovedListener
{
    /// <summary>
    /// Removal counterpart of IBurningListener; receives the entity only.
    /// </summary>
    void OnBurningRemoved(GameEntity entity);
}
