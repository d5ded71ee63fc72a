/*
 * Reacts to the PutDown flag being set on Game entities and passes each such entity to every
 * listener of every PutDownListener entity, so one change reaches all registered listeners at
 * once.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Broadcast pattern: every entity holding a PutDownListener is told when any entity gets the
/// PutDown flag.
/// </summary>
public sealed class PutDownEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public PutDownEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.PutDownListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.PutDown.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // Skips entities that lost the flag again before execution; an entity flagged twice is
        // notified only once, since the collector keeps a set.
        return entity.isPutDown;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.putDownListener.value.ToArray()) {
                    listenerValue.OnPutDown(e);
                }
            }
        }
    }
}
