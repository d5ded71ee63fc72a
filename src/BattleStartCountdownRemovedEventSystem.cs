/*
 * Game-context reactive system that watches for the removal of BattleStartCountdown. It tells
 * every listener object on every BattleStartCountdownRemovedListener entity which entity lost the
 * component. It pairs with BattleStartCountdownEventSystem, which handles additions.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Fires when BattleStartCountdown is taken away. Every entity holding a
/// BattleStartCountdownRemovedListener is told, wherever the change happened.
/// </summary>
public sealed class BattleStartCountdownRemovedEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public BattleStartCountdownRemovedEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.BattleStartCountdownRemovedListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.BattleStartCountdown.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // Only entities that still lack the countdown when the system runs are reported. One that
        // got it back in the same frame causes no removal event.
        return !entity.hasBattleStartCountdown;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.battleStartCountdownRemovedListener.value.ToArray()) {
                    // Only the entity is passed, since the removed component's data is no longer
                    // there to read.
                    listenerValue.OnBattleStartCountdownRemoved(e);
                }
            }
        }
    }
}
