using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose Scale was added or replaced are
/// notified.
/// </summary>
public sealed class ScaleEventSystem : ReactiveSystem<GameEntity> {

    public ScaleEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Scale.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasScale && entity.hasScaleListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.scale;
            foreach (var listener in e.scaleListener.value.ToArray()) {
                listener.OnScale(e, component.value);
            }
        }
    }
}
