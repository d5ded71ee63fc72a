/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IDestroyedListener
{
    /// <summary>
    /// Receives only the destroyed entity, with no extra payload.
    /// </summary>
    void OnDestroyed(GameEntity entity);
}
