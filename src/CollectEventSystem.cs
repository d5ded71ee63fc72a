using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose Collect flag was set are notified.
/// </summary>
public sealed class CollectEventSystem : ReactiveSystem<GameEntity> {

    public CollectEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Collect.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isCollect && entity.hasCollectListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.collectListener.value.ToArray()) {
                listener.OnCollect(e);
            }
        }
    }
}
