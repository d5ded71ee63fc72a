/*
 * Game component linking an entity to its IViewController instance.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class ViewComponent : IComponent
{
    public IViewController controller;
}
