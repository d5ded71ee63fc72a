/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IHealthListener
{
    /// <summary>
    /// Max comes before current: 200, 50 gives a fill of 0.25.
    /// </summary>
    void OnHealth(GameEntity entity, double maxValue, double value);
}
