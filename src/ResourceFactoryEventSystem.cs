/*
 * Tells an entity's own listeners, kept in its ResourceFactoryListener list, when its
 * ResourceFactory is added or replaced, passing time, capacity and storage as read at execution.
 * No group of listener entities is kept, since only the changed entity's list is used.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose ResourceFactory was added or replaced
/// are notified.
/// </summary>
public sealed class ResourceFactoryEventSystem : ReactiveSystem<GameEntity> {

    public ResourceFactoryEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.ResourceFactory.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // Drops entities without a listener list, or whose component was removed before execution,
        // so Execute never dereferences a missing component.
        return entity.hasResourceFactory && entity.hasResourceFactoryListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.resourceFactory;
            foreach (var listener in e.resourceFactoryListener.value.ToArray()) {
                listener.OnResourceFactory(e, component.time, component.capacity, component.storage);
            }
        }
    }
}
