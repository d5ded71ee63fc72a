/*
 * Tells the entity's own removal listeners when its flying flag is cleared, passing only the
 * entity since there is no data left to send.
 */
using System.Collections.Generic;
using Entitas;

public sealed class FlyingRemovedEventSystem : ReactiveSystem<GameEntity> {

    public FlyingRemovedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Flying.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // The flag must still be absent at run time; if it was set again after the removal, the
        // event is dropped.
        return !entity.isFlying && entity.hasFlyingRemovedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.flyingRemovedListener.value.ToArray()) {
                listener.OnFlyingRemoved(e);
            }
        }
    }
}
