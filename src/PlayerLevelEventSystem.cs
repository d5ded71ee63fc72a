/*
 * Sends the level value from a player entity's added level component to all listener entities in
 * the player-level group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PlayerLevelEventSystem : ReactiveSystem<PlayerEntity> {

    readonly IGroup<PlayerEntity> _listeners;

    public PlayerLevelEventSystem(Contexts contexts) : base(contexts.player) {
        _listeners = contexts.player.GetGroup(PlayerMatcher.PlayerLevelListener);
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) {
        return context.CreateCollector(PlayerMatcher.PlayerLevel.Added());
    }

    protected override bool Filter(PlayerEntity entity) {
        return entity.hasPlayerLevel;
    }

    protected override void Execute(List<PlayerEntity> entities) {
        foreach (var e in entities) {
            var component = e.playerLevel;
            foreach (var listener in _listeners.GetEntities()) {
                // With two listener entities holding one and two listener values, a single changed
                // player produces three calls, each with the same level.
                foreach (var listenerValue in listener.playerLevelListener.value.ToArray()) {
                    listenerValue.OnPlayerLevel(e, component.level);
                }
            }
        }
    }
}
