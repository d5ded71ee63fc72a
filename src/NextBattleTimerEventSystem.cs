/*
 * Broadcasts the value of the next-battle timer to all entities in the timer-listener group each
 * time a timer component is added to a game entity.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Battle;

public sealed class NextBattleTimerEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public NextBattleTimerEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.NextBattleTimerListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.NextBattleTimer.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // Only the component's presence is checked; whether anyone listens is decided by the
        // group, so an empty group simply yields no calls.
        return entity.hasNextBattleTimer;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.nextBattleTimer;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.nextBattleTimerListener.value.ToArray()) {
                    listenerValue.OnNextBattleTimer(e, component.value);
                }
            }
        }
    }
}
