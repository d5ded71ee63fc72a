/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IChestListener
{
    /// <summary>
    /// Receives the Chest values as of the event system run.
    /// </summary>
    void OnChest(GameEntity entity, string type, int goldAmount, bool isDropped);
}
