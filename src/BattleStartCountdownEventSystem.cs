/*
 * Game-context reactive system. Its collector records entities whose BattleStartCountdown was
 * added or replaced. Execute gives each such entity and its timer value to every listener
 * registered on any listener entity.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Broadcast pattern: every entity holding a BattleStartCountdownListener is told when any entity
/// gains or replaces BattleStartCountdown.
/// </summary>
public sealed class BattleStartCountdownEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public BattleStartCountdownEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.BattleStartCountdownListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.BattleStartCountdown.Added());
    }

    /// <summary>
    /// An entity whose countdown was removed after being collected is skipped. That case is left to
    /// BattleStartCountdownRemovedEventSystem.
    /// </summary>
    protected override bool Filter(GameEntity entity) {
        return entity.hasBattleStartCountdown;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleStartCountdown;
            foreach (var listener in _listeners.GetEntities()) {
                // The listener list is copied before the calls, so a callback may change it
                // without breaking this loop.
                foreach (var listenerValue in listener.battleStartCountdownListener.value.ToArray()) {
                    listenerValue.OnBattleStartCountdown(e, component.timer);
                }
            }
        }
    }
}
