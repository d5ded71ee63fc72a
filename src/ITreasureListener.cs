/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ITreasureListener
{
    /// <summary>
    /// amount is a double and timer a float; a double holds whole numbers exactly up to 2^53.
    /// </summary>
    void OnTreasure(PlayerEntity entity, double amount, float timer);
}
