/* Generated code. Do not modify! */

using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

public interface IPlayerUnitsListener
{
    /// <summary>
    /// Units keyed by string, with one HeroData for each key.
    /// </summary>
    void OnPlayerUnits(PlayerEntity entity, Dictionary<string, HeroData> units);
}
