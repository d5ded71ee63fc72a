/*
 * Game-context command naming a unit by uid whose items should all be unequipped.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Features.Item.Components
{
    [Game]
    public class UnEquipAllCmdComponent : IComponent
    {
        public string unitUid;
    }
}
