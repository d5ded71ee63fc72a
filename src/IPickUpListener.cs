/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IPickUpListener
{
    /// <summary>
    /// Paired with IPickUpRemovedListener for the matching removal.
    /// </summary>
    void OnPickUp(GameEntity entity);
}
