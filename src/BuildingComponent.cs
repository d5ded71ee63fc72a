using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Game-context component storing a building position; EventTarget.Self makes generated listeners
/// attach to the same entity.
/// </summary>
[Game, Event(EventTarget.Self)]
public class BuildingComponent : IComponent
{
    public int position;
}
