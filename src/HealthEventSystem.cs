/*
 * Sends the max and current health values from a newly added health component to the listeners on
 * the same entity.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Battle;

public sealed class HealthEventSystem : ReactiveSystem<GameEntity> {

    public HealthEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Health.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasHealth && entity.hasHealthListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            // The component is read once per entity, so every listener in the loop sees the same
            // max and current values.
            var component = e.health;
            foreach (var listener in e.healthListener.value.ToArray()) {
                listener.OnHealth(e, component.maxValue, component.value);
            }
        }
    }
}
