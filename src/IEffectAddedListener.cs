/* Generated code. Do not modify! */

using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

public interface IEffectAddedListener
{
    /// <summary>
    /// Receives the EffectAdded values as of the event system run.
    /// </summary>
    void OnEffectAdded(GameEntity entity, List<EffectEntity> effects);
}
