/*
 * Fieldless Game component, so Entitas exposes it as a boolean flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class VisualEffectComponent : IComponent
{
}
