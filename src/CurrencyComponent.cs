/*
 * Unique player component mapping currency ids to double amounts, with change events.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Player, Unique, Event(false)]
public class CurrencyComponent : IComponent
{
    public Dictionary<string, double> dict;
}
