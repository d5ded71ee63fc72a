using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose Rotation was added or replaced are
/// notified.
/// </summary>
public sealed class RotationEventSystem : ReactiveSystem<GameEntity> {

    public RotationEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Rotation.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasRotation && entity.hasRotationListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.rotation;
            foreach (var listener in e.rotationListener.value.ToArray()) {
                listener.OnRotation(e, component.rotation);
            }
        }
    }
}
