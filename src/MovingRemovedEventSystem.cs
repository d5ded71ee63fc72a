/*
 * Reports a cleared moving flag to the removal listeners attached to that same entity, passing
 * only the entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class MovingRemovedEventSystem : ReactiveSystem<GameEntity> {

    public MovingRemovedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Moving.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // Dropped if the flag was set again before this run, or if the entity holds no removal
        // listener.
        return !entity.isMoving && entity.hasMovingRemovedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.movingRemovedListener.value.ToArray()) {
                listener.OnMovingRemoved(e);
            }
        }
    }
}
