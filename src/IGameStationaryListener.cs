/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IGameStationaryListener
{
    /// <summary>
    /// Game-context listener for the same flag that IStationaryEntity exposes as a bool.
    /// </summary>
    void OnStationary(GameEntity entity);
}
