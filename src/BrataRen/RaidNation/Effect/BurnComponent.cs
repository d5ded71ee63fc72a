/*
 * Burn state: base tick interval, countdown to the next tick, and damage per tick.
 */
using Entitas;

namespace BrataRen.RaidNation.Effect
{
    [Effect]
    public class BurnComponent : IComponent
    {
        public float baseRate;
        public float rate;
        public double damage;
    }

}
