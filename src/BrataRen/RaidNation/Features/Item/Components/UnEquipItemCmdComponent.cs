/*
 * Game-context command naming a unit by uid and the key of one of its items.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Features.Item.Components
{
    [Game]
    public class UnEquipItemCmdComponent : IComponent
    {
        public string unitUid;
        public string itemKey;
    }
}
