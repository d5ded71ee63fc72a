/*
 * Unique game-context component that carries the chosen academy hero's unit type and has generated
 * event support.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Event(false)]
[Game]
[Unique]
public class AcademyHeroSelectComponent : IComponent
{
    public string type;
}
