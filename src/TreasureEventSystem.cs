/*
 * Forwards Treasure additions and replacements in the Player context to every listener of every
 * TreasureListener entity, passing the changed entity together with its amount and timer.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Passes amount and timer as read when this system executes, not when they were set.
/// </summary>
public sealed class TreasureEventSystem : ReactiveSystem<PlayerEntity> {

    readonly IGroup<PlayerEntity> _listeners;

    public TreasureEventSystem(Contexts contexts) : base(contexts.player) {
        _listeners = contexts.player.GetGroup(PlayerMatcher.TreasureListener);
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) {
        return context.CreateCollector(PlayerMatcher.Treasure.Added());
    }

    protected override bool Filter(PlayerEntity entity) {
        return entity.hasTreasure;
    }

    protected override void Execute(List<PlayerEntity> entities) {
        foreach (var e in entities) {
            // For example, an amount set to 10 and then to 25 before execution gives one call
            // carrying 25.
            var component = e.treasure;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.treasureListener.value.ToArray()) {
                    listenerValue.OnTreasure(e, component.amount, component.timer);
                }
            }
        }
    }
}
