/*
 * Forwards removals of the Chest component to ChestRemovedListener callbacks on every listener
 * entity. The changed entity is passed alone, because its chest data is already gone. The
 * callbacks run in the same nested way as in the added-event system for Chest.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Fires when Chest is taken away. Every entity holding a ChestRemovedListener is told, wherever
/// the change happened.
/// </summary>
public sealed class ChestRemovedEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public ChestRemovedEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.ChestRemovedListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Chest.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // An entity that regained Chest before Execute is skipped, so a quick remove and re-add
        // sends no removal.
        return !entity.hasChest;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.chestRemovedListener.value.ToArray()) {
                    // The callback list is copied first, so callbacks may unsubscribe while being
                    // called.
                    listenerValue.OnChestRemoved(e);
                }
            }
        }
    }
}
