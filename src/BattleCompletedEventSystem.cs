/*
 * Broadcasts the isWin result of each added BattleCompleted component to every
 * BattleCompletedListener in the game context.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleCompletedEventSystem : ReactiveSystem<GameEntity> {
    readonly IGroup<GameEntity> _listeners;

    public BattleCompletedEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.BattleCompletedListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.BattleCompleted.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // hasBattleCompleted is checked again because the component may have been removed between
        // collection and execution.
        return entity.hasBattleCompleted;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.battleCompleted;
            foreach (var e in _listeners.GetEntities()) {
                // With one completed entity and three listeners, OnBattleCompleted is called three
                // times, each with the same entity and isWin.
                foreach (var listener in e.battleCompletedListener.value.ToArray()) {
                    listener.OnBattleCompleted(entity, component.isWin);
                }
            }
        }
    }
}
