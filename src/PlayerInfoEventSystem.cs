/*
 * Broadcasts the display name and avatar URL from a player entity's added info component to every
 * entity in the player-info listener group.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Player;

public sealed class PlayerInfoEventSystem : ReactiveSystem<PlayerEntity> {

    readonly IGroup<PlayerEntity> _listeners;

    public PlayerInfoEventSystem(Contexts contexts) : base(contexts.player) {
        _listeners = contexts.player.GetGroup(PlayerMatcher.PlayerInfoListener);
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) {
        return context.CreateCollector(PlayerMatcher.PlayerInfo.Added());
    }

    protected override bool Filter(PlayerEntity entity) {
        return entity.hasPlayerInfo;
    }

    protected override void Execute(List<PlayerEntity> entities) {
        foreach (var e in entities) {
            // The component is read once per player entity, so all listeners receive the same pair
            // of values for that entity.
            var component = e.playerInfo;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.playerInfoListener.value.ToArray()) {
                    // Listener values are iterated from a copy, so one can unsubscribe during its
                    // call without breaking the loop.
                    listenerValue.OnPlayerInfo(e, component.displayName, component.avatarUrl);
                }
            }
        }
    }
}
