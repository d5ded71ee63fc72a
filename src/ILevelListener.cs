/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ILevelListener
{
    /// <summary>
    /// Level arrives as an int alongside the game entity.
    /// </summary>
    void OnLevel(GameEntity entity, int value);
}
