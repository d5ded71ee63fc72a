/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IPickUpRemovedListener
{
    /// <summary>
    /// Removal counterpart of IPickUpListener; receives the entity only.
    /// </summary>
    void OnPickUpRemoved(GameEntity entity);
}
