/*
 * Factor that HitSystem multiplies each incoming hit's damage by; 1 leaves damage unchanged.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game]
    public class HealthResistanceComponent : IComponent
    {
        public float value;
    }
}
