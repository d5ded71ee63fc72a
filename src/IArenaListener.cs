/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IArenaListener
{
    /// <summary>
    /// Receives the Arena values as of the event system run.
    /// </summary>
    void OnArena(GameEntity entity, string currentId, int currentLevel, int requiredTrophyForNextLevel);
}
