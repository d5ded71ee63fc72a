/*
 * Attack stats of a unit; HitSystem uses damage as the base of each hit's damage.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game]
    public class AttackerComponent : IComponent
    {
        public double damage;
        public float attackTime;
        public float range;
    }
}
