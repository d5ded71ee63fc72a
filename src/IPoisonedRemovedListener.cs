/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IPoisonedRemovedListener
{
    /// <summary>
    /// Removal counterpart of IPoisonedListener; no effect entity is passed.
    /// </summary>
    void OnPoisonedRemoved(GameEntity entity);
}
