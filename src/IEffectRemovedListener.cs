/* Generated code. Do not modify! */

using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

public interface IEffectRemovedListener
{
    /// <summary>
    /// Passes the removed effects as a list, which may hold several.
    /// </summary>
    void OnEffectRemoved(GameEntity entity, List<EffectEntity> effects);
}
