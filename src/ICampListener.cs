/* Generated code. Do not modify! */

using System.Collections.Generic;
using BrataRen.RaidNation.Player;
using Entitas.CodeGeneration.Attributes;

public interface ICampListener
{
    /// <summary>
    /// The camp's units keyed by string; CampUnitData comes from BrataRen.RaidNation.Player.
    /// </summary>
    void OnCamp(PlayerEntity entity, Dictionary<string, CampUnitData> units);
}
