/* Generated code. Do not modify! */

using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

public interface ICurrencyListener
{
    /// <summary>
    /// Balances keyed by currency id, passed by reference.
    /// </summary>
    void OnCurrency(PlayerEntity entity, Dictionary<string, double> dict);
}
