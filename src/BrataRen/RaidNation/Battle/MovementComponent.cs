/*
 * Units carrying BlockMovement are skipped by MoveSystem, and speed is the base speed it scales.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game]
    public class BlockMovementComponent : IComponent
    {
        public int count;

        public BlockMovementComponent() { }
    }

    [Game]
    public class MovementComponent : IComponent
    {
        public float speed;

        public MovementComponent() { }
    }
}
