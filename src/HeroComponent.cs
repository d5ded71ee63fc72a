/*
 * Fieldless flag component for the Game context, also tagged Config.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Config]
public class HeroComponent : IComponent
{
}
