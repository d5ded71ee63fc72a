/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IAllyListener
{
    /// <summary>
    /// Takes only the entity; Ally is a flag with no payload.
    /// </summary>
    void OnAlly(GameEntity entity);
}
