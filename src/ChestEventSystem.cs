/*
 * Forwards Chest component changes to registered listeners. Listener entities are gathered through
 * a group of ChestListener holders. For each changed entity, every callback on every holder
 * receives the chest's type, gold amount and dropped flag. The listener entity does not have to be
 * the entity that changed.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Broadcast pattern: every entity holding a ChestListener is told when any entity gains or
/// replaces Chest.
/// </summary>
public sealed class ChestEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public ChestEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.ChestListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Chest.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // An entity that lost Chest between collection and Execute is skipped, so listeners never
        // read a missing component.
        return entity.hasChest;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.chest;
            foreach (var listener in _listeners.GetEntities()) {
                // The callback list is copied, so a callback that unregisters itself does not
                // break this loop.
                foreach (var listenerValue in listener.chestListener.value.ToArray()) {
                    listenerValue.OnChest(e, component.type, component.goldAmount, component.isDropped);
                }
            }
        }
    }
}
