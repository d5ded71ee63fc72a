/*
 * Per-attacker damage change that HitSystem applies as base damage times multiplier plus add.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game]
    public class DamageModifierComponent : IComponent
    {
        public float multiplier;
        public float add;
    }
}
