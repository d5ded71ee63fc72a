/*
 * In the player context, tells an entity's own listeners that its AutoBattleEnabled flag was
 * cleared.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AutoBattleEnabledRemovedEventSystem : ReactiveSystem<PlayerEntity> {
    public AutoBattleEnabledRemovedEventSystem(Contexts contexts) : base(contexts.player) {
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) {
        return context.CreateCollector(PlayerMatcher.AutoBattleEnabled.Removed());
    }

    protected override bool Filter(PlayerEntity entity) {
        // Re-checking the flag keeps a clear followed by a set within one interval from being
        // reported as a removal.
        return !entity.isAutoBattleEnabled && entity.hasAutoBattleEnabledRemovedListener;
    }

    protected override void Execute(List<PlayerEntity> entities) {
        foreach (var entity in entities) {
            // Iterating a copy lets a listener drop itself from the list while being notified.
            foreach (var listener in entity.autoBattleEnabledRemovedListener.value.ToArray()) {
                listener.OnAutoBattleEnabledRemoved(entity);
            }
        }
    }
}
