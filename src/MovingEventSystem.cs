/*
 * Calls the moving listeners held on a game entity once the moving flag is added, if the flag and
 * the listener component both remain when the system runs.
 */
using System.Collections.Generic;
using Entitas;

public sealed class MovingEventSystem : ReactiveSystem<GameEntity> {

    public MovingEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Moving.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isMoving && entity.hasMovingListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            // A copied list keeps this loop intact if a listener unsubscribes.
            foreach (var listener in e.movingListener.value.ToArray()) {
                listener.OnMoving(e);
            }
        }
    }
}
