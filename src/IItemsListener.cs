/* Generated code. Do not modify! */

using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

public interface IItemsListener
{
    /// <summary>
    /// Player-context listener; the dictionary keys are unique item keys.
    /// </summary>
    void OnItems(PlayerEntity entity, Dictionary<string, ItemData> dict);
}
