/*
 * Items keyed by string on a game entity, raising a self event on add or replace.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Features.Item.Components
{
    [Game, Event(EventTarget.Self)]
    public class EquipmentComponent : IComponent
    {
        public Dictionary<string, ItemData> items;
    }
}
