/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ISpeedUpRemovedListener
{
    /// <summary>
    /// Removal counterpart of ISpeedUpListener; receives the entity only.
    /// </summary>
    void OnSpeedUpRemoved(GameEntity entity);
}
