/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IMoveSpeedModifierListener
{
    /// <summary>
    /// The signature does not fix whether add applies before or after multiplier.
    /// </summary>
    void OnMoveSpeedModifier(GameEntity entity, float multiplier, float add);
}
