/*
 * Passes the units from an added units component on a player entity to every listener value on
 * every entity in the player-units listener group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PlayerUnitsEventSystem : ReactiveSystem<PlayerEntity> {

    readonly IGroup<PlayerEntity> _listeners;

    public PlayerUnitsEventSystem(Contexts contexts) : base(contexts.player) {
        _listeners = contexts.player.GetGroup(PlayerMatcher.PlayerUnitsListener);
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) {
        return context.CreateCollector(PlayerMatcher.PlayerUnits.Added());
    }

    protected override bool Filter(PlayerEntity entity) {
        // No listener check here: the filter only confirms the component is still present, and
        // listeners come from the group.
        return entity.hasPlayerUnits;
    }

    protected override void Execute(List<PlayerEntity> entities) {
        foreach (var e in entities) {
            var component = e.playerUnits;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.playerUnitsListener.value.ToArray()) {
                    listenerValue.OnPlayerUnits(e, component.units);
                }
            }
        }
    }
}
