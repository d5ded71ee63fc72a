/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IDropChestListener
{
    /// <summary>
    /// Takes only the entity; DropChest is a flag with no payload.
    /// </summary>
    void OnDropChest(GameEntity entity);
}
