/*
 * Links an entity to a group entity and a position, raising self events on add, replace and
 * removal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace BrataRen.RaidNation
{
    [Game, Event(EventTarget.Self), Event(EventTarget.Self, EventType.Removed)]
    public class AssignedGroupComponent : IComponent
    {
        public Vector2 position;
        public GameEntity group;
    }
}
