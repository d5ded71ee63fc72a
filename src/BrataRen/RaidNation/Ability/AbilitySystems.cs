namespace BrataRen.RaidNation.Ability
{
    /// <summary>
    /// Abilities in battle: AddAbilityCmd sets up the triggers, the triggers queue
    /// ExecuteAbilityEffectCmd, which makes the effect entities; the damaged, death and kill
    /// triggers are fired by HealthSystem. Cleanup runs last so dead units' triggers fire first.
    /// </summary>
    public class AbilitySystems : Feature
    {
        public AbilitySystems(Contexts contexts)
        {
            Add(new AddAbilitySystem(contexts));
            Add(new AbilityOnStartTriggerSystem(contexts));
            Add(new AbilityOnAttackTriggerSystem(contexts));
            Add(new ExecuteAbilityEffectSystem(contexts));
            Add(new AbilityCleanupSystem(contexts));
        }
    }
}
