/*
 * Notifies the entity's own removal listeners once its poisoned component is gone; the effect
 * entity is not passed because the component no longer exists.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PoisonedRemovedEventSystem : ReactiveSystem<GameEntity> {

    public PoisonedRemovedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Poisoned.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // An entity poisoned again before this run is skipped.
        return !entity.hasPoisoned && entity.hasPoisonedRemovedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.poisonedRemovedListener.value.ToArray()) {
                listener.OnPoisonedRemoved(e);
            }
        }
    }
}
