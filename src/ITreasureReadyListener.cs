/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ITreasureReadyListener
{
    /// <summary>
    /// Carries no amount; the amount arrives through ITreasureListener.
    /// </summary>
    void OnTreasureReady(PlayerEntity entity);
}
