/*
 * Ui component pairing an item key with a selection flag; adding it notifies all listener
 * entities.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Game.Features.UI.Components
{
    [Ui, Event(false)]
    public class SelectItemToUpgradeUiComponent : IComponent
    {
        public string itemKey;
        public bool isSelected;
    }
}
