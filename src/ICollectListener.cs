/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ICollectListener
{
    /// <summary>
    /// Takes only the entity; Collect is a flag with no payload.
    /// </summary>
    void OnCollect(GameEntity entity);
}
