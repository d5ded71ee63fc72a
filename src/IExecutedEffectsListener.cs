/* Generated code. Do not modify! */

using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using BrataRen.RaidNation.Ability;

public interface IExecutedEffectsListener
{
    /// <summary>
    /// EffectData comes from BrataRen.RaidNation.Ability; the list may hold several entries.
    /// </summary>
    void OnExecutedEffects(GameEntity entity, List<EffectData> data);
}
