/*
 * Game-context component tying a group entity to a unit uid and the unit entities it contains.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation
{
    [Game]
    public class UnitGroupComponent : IComponent
    {
        public string unitUid;
        public List<GameEntity> units;
    }
}
