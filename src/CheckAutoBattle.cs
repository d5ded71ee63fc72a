using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Unique, field-less game-context component, so at most one entity carries it.
/// </summary>
[Game, Unique]
public class CheckAutoBattle : IComponent
{
}
