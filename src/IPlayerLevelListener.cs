/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IPlayerLevelListener
{
    /// <summary>
    /// Player level as an int; ILevelListener carries level for game entities.
    /// </summary>
    void OnPlayerLevel(PlayerEntity entity, int level);
}
