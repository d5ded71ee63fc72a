/*
 * Turns each removal of CollectResource from a game entity into OnCollectResourceRemoved calls.
 * The collector gathers entities that lost the component, and Filter drops any that got it back
 * before Execute. Execute then walks every listener entity in the group and every callback on it,
 * passing the affected entity.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Fires when CollectResource is taken away. Every entity holding a CollectResourceRemovedListener
/// is told, wherever the change happened.
/// </summary>
public sealed class CollectResourceRemovedEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public CollectResourceRemovedEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.CollectResourceRemovedListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.CollectResource.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        return !entity.hasCollectResource;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in _listeners.GetEntities()) {
                // ToArray copies the callback list, so a callback that registers or unregisters
                // listeners does not break this loop.
                foreach (var listenerValue in listener.collectResourceRemovedListener.value.ToArray()) {
                    listenerValue.OnCollectResourceRemoved(e);
                }
            }
        }
    }
}
