/*
 * Ui component holding an array of item keys; adding it notifies every listener entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Game.Features.UI.Components
{
    [Ui, Event(false)]
    public class AutoSelectedToUpgradeUiComponent : IComponent
    {
        public string[] itemKeys;
    }
}
