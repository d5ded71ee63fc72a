/*
 * Reacts when game entities lose RemainingTime. The collector gathers those entities, and Filter
 * keeps the ones still without RemainingTime that carry a listener component. Execute then calls
 * each stored listener with the entity.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Fires when RemainingTime is taken away. Only listeners registered on that same entity are told.
/// </summary>
public sealed class RemainingTimeRemovedEventSystem : ReactiveSystem<GameEntity> {

    public RemainingTimeRemovedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.RemainingTime.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // An entity that got RemainingTime back before Execute is skipped, as is one without a
        // listener component.
        return !entity.hasRemainingTime && entity.hasRemainingTimeRemovedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            // This walks a copy, so a listener may change this entity's listener list during its
            // call.
            foreach (var listener in e.remainingTimeRemovedListener.value.ToArray()) {
                listener.OnRemainingTimeRemoved(e);
            }
        }
    }
}
