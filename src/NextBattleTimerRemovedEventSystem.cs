/*
 * Notifies every entity in the timer-removed listener group when a game entity loses its
 * next-battle timer, passing only that entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class NextBattleTimerRemovedEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public NextBattleTimerRemovedEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.NextBattleTimerRemovedListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.NextBattleTimer.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // A timer restored before this run means the entity no longer lacks one, so it is skipped.
        return !entity.hasNextBattleTimer;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.nextBattleTimerRemovedListener.value.ToArray()) {
                    // Each listener value gets one call per removed entity.
                    listenerValue.OnNextBattleTimerRemoved(e);
                }
            }
        }
    }
}
