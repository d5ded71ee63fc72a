/*
 * Fieldless unique flag in the Ui context that also generates change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique, Event(false)]
public class HeroPopupUiComponent : IComponent
{
}
