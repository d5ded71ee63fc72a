/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IBurningListener
{
    /// <summary>
    /// Takes only the entity; Burning is a flag with no payload.
    /// </summary>
    void OnBurning(GameEntity entity);
}
