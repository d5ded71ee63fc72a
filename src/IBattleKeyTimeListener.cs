/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IBattleKeyTimeListener
{
    /// <summary>
    /// time is the key timer value as a float.
    /// </summary>
    void OnBattleKeyTime(PlayerEntity entity, float time);
}
