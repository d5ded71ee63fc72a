/*
 * Works on the player context rather than the game context, calling an entity's own listeners when
 * the AutoBattleEnabled flag is set on it.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AutoBattleEnabledEventSystem : ReactiveSystem<PlayerEntity> {
    public AutoBattleEnabledEventSystem(Contexts contexts) : base(contexts.player) {
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) {
        return context.CreateCollector(PlayerMatcher.AutoBattleEnabled.Added());
    }

    protected override bool Filter(PlayerEntity entity) {
        // Flag and listener list must both still be present when the system runs.
        return entity.isAutoBattleEnabled && entity.hasAutoBattleEnabledListener;
    }

    protected override void Execute(List<PlayerEntity> entities) {
        foreach (var entity in entities) {
            foreach (var listener in entity.autoBattleEnabledListener.value.ToArray()) {
                listener.OnAutoBattleEnabled(entity);
            }
        }
    }
}
