using Entitas;
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// The player's items keyed by item key.
/// </summary>
[Player, Event(false)]
public class ItemsComponent : IComponent
{
    public Dictionary<string, ItemData> dict;
}
