/*
 * Field-less flag asking UnlockChestSystem to pay out a chest's gold.
 */
using Entitas;

[Game]
public class UnlockChestComponent : IComponent
{
}
