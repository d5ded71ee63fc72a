/*
 * Stores the damage buff's multiplier and addition so OnRemoved can reverse them.
 */
using Entitas;

namespace BrataRen.RaidNation.Effect
{
    [Effect]
    public class DamageBuffComponent : IComponent
    {
        public float multiplier;
        public float addition;
    }

}
