/*
 * Forwards CollectResource changes to CollectResourceListener callbacks on every listener entity.
 * The resource type and amount are read from the changed entity. Each of them reaches every
 * registered callback, whichever entity the callback is registered on. Entities that lost the
 * component before Execute are skipped by the Filter.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Broadcast pattern: every entity holding a CollectResourceListener is told when any entity gains
/// or replaces CollectResource.
/// </summary>
public sealed class CollectResourceEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public CollectResourceEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.CollectResourceListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.CollectResource.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasCollectResource;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            // The component is read once per changed entity, so every listener of that entity
            // receives the same values.
            var component = e.collectResource;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.collectResourceListener.value.ToArray()) {
                    // The callback list is copied first, so callbacks may unsubscribe or add new
                    // ones during the loop. New ones are first called on the next change.
                    listenerValue.OnCollectResource(e, component.resourceType, component.amount);
                }
            }
        }
    }
}
