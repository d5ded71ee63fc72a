/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ITreasureRemovedListener
{
    /// <summary>
    /// Removal counterpart of ITreasureListener; no amount or timer is passed.
    /// </summary>
    void OnTreasureRemoved(PlayerEntity entity);
}
