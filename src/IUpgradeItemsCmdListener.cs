/* Generated code. Do not modify! */

using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

public interface IUpgradeItemsCmdListener
{
    /// <summary>
    /// Unlike a dictionary, the items list does not rule out duplicate keys.
    /// </summary>
    void OnUpgradeItemsCmd(GameEntity entity, string itemKey, List<string> items);
}
