/*
 * Calls the poisoned listeners on an entity with the effect entity stored in its newly added
 * poisoned component.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Effect;

public sealed class PoisonedEventSystem : ReactiveSystem<GameEntity> {

    public PoisonedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Poisoned.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // Needs both the component and a listener component when Execute runs; a component removed
        // in the meantime means no call.
        return entity.hasPoisoned && entity.hasPoisonedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.poisoned;
            foreach (var listener in e.poisonedListener.value.ToArray()) {
                listener.OnPoisoned(e, component.effectEntity);
            }
        }
    }
}
