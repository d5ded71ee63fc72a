/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IPoisonedListener
{
    /// <summary>
    /// Passes the poison's EffectEntity alongside the affected entity.
    /// </summary>
    void OnPoisoned(GameEntity entity, EffectEntity effectEntity);
}
