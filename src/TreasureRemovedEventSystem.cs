/*
 * Reports each loss of Treasure on a player entity to every registered removal listener, not only
 * to listeners on the entity that lost it. The _listeners group holds the player entities that
 * carry a TreasureRemovedListener. Execute calls each of their stored callbacks once per removed
 * entity.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Removal counterpart of TreasureEventSystem, with its own listener list.
/// </summary>
public sealed class TreasureRemovedEventSystem : ReactiveSystem<PlayerEntity> {

    readonly IGroup<PlayerEntity> _listeners;

    public TreasureRemovedEventSystem(Contexts contexts) : base(contexts.player) {
        _listeners = contexts.player.GetGroup(PlayerMatcher.TreasureRemovedListener);
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) {
        return context.CreateCollector(PlayerMatcher.Treasure.Removed());
    }

    protected override bool Filter(PlayerEntity entity) {
        // Treasure added back before Execute means no removal is reported.
        return !entity.hasTreasure;
    }

    protected override void Execute(List<PlayerEntity> entities) {
        foreach (var e in entities) {
            // GetEntities returns a snapshot, so callbacks may create or destroy listener
            // entities. With 2 removed entities and 3 listener entities, 6 listener lists are
            // walked.
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.treasureRemovedListener.value.ToArray()) {
                    listenerValue.OnTreasureRemoved(e);
                }
            }
        }
    }
}
