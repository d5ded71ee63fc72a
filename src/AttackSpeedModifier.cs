/*
 * Game-entity change to attack speed, held as a multiplier and an added amount.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class AttackSpeedModifier : IComponent
{
    public float multiplier;
    public float add;
}
