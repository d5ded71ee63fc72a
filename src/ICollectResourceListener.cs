/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ICollectResourceListener
{
    /// <summary>
    /// Receives the CollectResource values as of the event system run.
    /// </summary>
    void OnCollectResource(GameEntity entity, string resourceType, int amount);
}
