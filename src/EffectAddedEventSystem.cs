using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose EffectAdded was added or replaced are
/// notified.
/// </summary>
public sealed class EffectAddedEventSystem : ReactiveSystem<GameEntity> {

    public EffectAddedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.EffectAdded.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasEffectAdded && entity.hasEffectAddedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.effectAdded;
            foreach (var listener in e.effectAddedListener.value.ToArray()) {
                listener.OnEffectAdded(e, component.effects);
            }
        }
    }
}
