/*
 * Fieldless Game component; its presence marks an entity as a flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class WarriorComponent : IComponent
{
}
