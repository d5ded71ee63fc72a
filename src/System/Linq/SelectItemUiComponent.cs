/*
 * Unique UI component holding a selected item key, raising an added event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace System.Linq
{

[Event(false, EventType.Added, 0)]
[Unique]
[Ui]
public class SelectItemUiComponent : IComponent
{
	public string itemKey;
}

}
