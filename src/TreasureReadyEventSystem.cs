/*
 * Broadcasts the TreasureReady flag: the collector gathers player entities on which the flag was
 * set, Filter keeps those still flagged, and Execute calls every listener on every entity in the
 * listener group, passing the flagged entity.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Flag event: listeners learn that a treasure became ready, not how much it holds.
/// </summary>
public sealed class TreasureReadyEventSystem : ReactiveSystem<PlayerEntity> {

    readonly IGroup<PlayerEntity> _listeners;

    public TreasureReadyEventSystem(Contexts contexts) : base(contexts.player) {
        _listeners = contexts.player.GetGroup(PlayerMatcher.TreasureReadyListener);
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) {
        return context.CreateCollector(PlayerMatcher.TreasureReady.Added());
    }

    protected override bool Filter(PlayerEntity entity) {
        // Skips entities whose flag was cleared again before this system ran.
        return entity.isTreasureReady;
    }

    protected override void Execute(List<PlayerEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in _listeners.GetEntities()) {
                // Iterates a copy so a callback can add or remove listeners mid-loop.
                foreach (var listenerValue in listener.treasureReadyListener.value.ToArray()) {
                    listenerValue.OnTreasureReady(e);
                }
            }
        }
    }
}
