/*
 * Tells listeners when an entity's RemainingTime is added or replaced, passing its current value
 * and total; the collector gathers changed entities, Filter keeps those still holding both
 * components, and Execute calls each listener in list order.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose RemainingTime was added or replaced are
/// notified.
/// </summary>
public sealed class RemainingTimeEventSystem : ReactiveSystem<GameEntity> {

    public RemainingTimeEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.RemainingTime.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // The component may have been removed after the change was collected, so both are checked
        // again here.
        return entity.hasRemainingTime && entity.hasRemainingTimeListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.remainingTime;
            // Iterating a copy lets a listener add or remove listeners during its call without
            // breaking the loop.
            foreach (var listener in e.remainingTimeListener.value.ToArray()) {
                listener.OnRemainingTime(e, component.value, component.total);
            }
        }
    }
}
