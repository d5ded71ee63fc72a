using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose Dead flag was set are notified.
/// </summary>
public sealed class DeadEventSystem : ReactiveSystem<GameEntity> {

    public DeadEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Dead.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isDead && entity.hasDeadListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.deadListener.value.ToArray()) {
                listener.OnDead(e);
            }
        }
    }
}
