/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IRemainingTimeListener
{
    /// <summary>
    /// value and total share a unit, so 15 of 60 left is 0.25.
    /// </summary>
    void OnRemainingTime(GameEntity entity, float value, float total);
}
