using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Marker flag component with only one instance allowed.
/// </summary>
[Game, Unique]
public class ChestAreaComponent : IComponent
{
}
