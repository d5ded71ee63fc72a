/*
 * Tells the entity's own flying listeners when the flying flag is set on it; the filter re-checks
 * the flag so a flag cleared before this run is not reported.
 */
using System.Collections.Generic;
using Entitas;

public sealed class FlyingEventSystem : ReactiveSystem<GameEntity> {

    public FlyingEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Flying.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isFlying && entity.hasFlyingListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            // Iterating a copy lets a listener unsubscribe itself during the call.
            foreach (var listener in e.flyingListener.value.ToArray()) {
                listener.OnFlying(e);
            }
        }
    }
}
