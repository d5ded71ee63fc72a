/*
 * Bundles the effect systems into one feature run in insertion order. EffectDeadCleanupSystem and
 * EffectTimeSystem come first, so effects deactivated by death or expiry are already flagged when
 * the per-type systems below run their OnRemoved hooks in the same frame.
 */
namespace BrataRen.RaidNation.Effect
{
    public class EffectSystems : Feature
    {
        public EffectSystems(Contexts contexts)
        {
            Add(new EffectDeadCleanupSystem(contexts));
            Add(new EffectTimeSystem(contexts));
            Add(new TempStatModifyEffectSystem(contexts));
            Add(new SpeedBuffEffectSystem(contexts));
            Add(new AttackSpeedBuffEffectSystem(contexts));
            Add(new DamageBuffEffectSystem(contexts));
            Add(new HealthResistanceEffectSystem(contexts));
            Add(new HealEffectSystem(contexts));
            Add(new TeleportEffectSystem(contexts));
            Add(new KnockbackEffectSystem(contexts));
            Add(new BurnEffectSystem(contexts));
            Add(new SpawnUnitEffectSystem(contexts));
            Add(new PoisonEffectSystem(contexts));
            Add(new StunEffectSystem(contexts));
            Add(new SummonDeadEffectSystem(contexts));
            Add(new MoveEffectSystem(contexts));
            Add(new DamageEffectSystem(contexts));
        }


    }
}
