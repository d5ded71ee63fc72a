using Entitas;

/// <summary>
/// Marks an input entity for destruction; input matchers exclude it with NoneOf.
/// </summary>
[Input]
public class InputDestroyComponent : IComponent
{
}
