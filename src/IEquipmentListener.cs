/* Generated code. Do not modify! */

using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

public interface IEquipmentListener
{
    /// <summary>
    /// Items come as a string-keyed dictionary, so each key appears once.
    /// </summary>
    void OnEquipment(GameEntity entity, Dictionary<string, ItemData> items);
}
