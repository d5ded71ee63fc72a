using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose Draggable was added or replaced are
/// notified.
/// </summary>
public sealed class DraggableEventSystem : ReactiveSystem<GameEntity> {

    public DraggableEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Draggable.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasDraggable && entity.hasDraggableListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.draggable;
            foreach (var listener in e.draggableListener.value.ToArray()) {
                listener.OnDraggable(e, component.area, component.offset, component.size);
            }
        }
    }
}
