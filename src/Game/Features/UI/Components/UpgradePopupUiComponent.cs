/*
 * Unique Ui component holding one unitType string; adding it notifies all listener entities.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Game.Features.UI.Components
{
    [Ui, Unique, Event(false)]
    public class UpgradePopupUiComponent : IComponent
    {
        public string unitType;
    }
}
