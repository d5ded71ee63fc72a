/*
 * Command naming an item key and a list of item strings, raising an any-entity event on add or
 * replace.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Features.Item.Components
{
    [Game, Event(EventTarget.Any)]
    public class UpgradeItemsCmdComponent : IComponent
    {
        public string itemKey;
        public List<string> items;
    }
}
