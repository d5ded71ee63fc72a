/*
 * Notifies every Ally listener in the game context, wherever it is registered, when any entity
 * gains the Ally flag.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AllyEventSystem : ReactiveSystem<GameEntity> {
    readonly IGroup<GameEntity> _listeners;
    
    public AllyEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AllyListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Ally.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // Collection and execution can be apart; re-checking isAlly drops entities whose flag was
        // cleared in between.
        return entity.isAlly;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            foreach (var e in _listeners.GetEntities()) {
                // Each flagged entity is announced once per listener, so ten flagged entities and
                // two listeners mean twenty calls.
                foreach (var listener in e.allyListener.value.ToArray()) {
                    listener.OnAlly(entity);
                }
            }
        }
    }
}
