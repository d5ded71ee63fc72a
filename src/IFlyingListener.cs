/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IFlyingListener
{
    /// <summary>
    /// Paired with IFlyingRemovedListener, which handles the matching removal.
    /// </summary>
    void OnFlying(GameEntity entity);
}
