/*
 * Unique UI component storing a selected item key and element number.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace System.Linq
{
    [Unique, Ui, Event(false), Event(false, EventType.Removed)]
    public class EquipmentSelectUiComponent : IComponent
    {
        public string itemKey;
        public int itemElement;
    }
}
