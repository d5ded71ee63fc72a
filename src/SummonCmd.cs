/*
 * Fieldless Player-context component, which Entitas exposes as a boolean flag.
 */
using Entitas;

[Player]
public class SummonCmd : IComponent
{
}
