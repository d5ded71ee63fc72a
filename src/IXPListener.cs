/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IXPListener
{
    /// <summary>
    /// XP as an int on the player entity.
    /// </summary>
    void OnXP(PlayerEntity entity, int value);
}
