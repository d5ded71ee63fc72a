/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IGameStationaryRemovedListener
{
    /// <summary>
    /// Removal counterpart of IGameStationaryListener; no payload.
    /// </summary>
    void OnStationaryRemoved(GameEntity entity);
}
