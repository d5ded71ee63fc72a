/*
 * Entitas game-context component carrying a list of landed hits, each a HitElement.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game]
    public class HitComponent : IComponent
    {
        public List<HitElement> hitElements;
    }
}
