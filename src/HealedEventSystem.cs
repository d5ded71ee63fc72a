/*
 * Fires the healed callback on an entity's own listeners when the healed flag is added, with no
 * extra data beyond the entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class HealedEventSystem : ReactiveSystem<GameEntity> {

    public HealedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Healed.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isHealed && entity.hasHealedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            // The copy taken by ToArray keeps this loop stable if a listener changes the list.
            foreach (var listener in e.healedListener.value.ToArray()) {
                listener.OnHealed(e);
            }
        }
    }
}
