using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose EffectRemoved was added or replaced are
/// notified.
/// </summary>
public sealed class EffectRemovedEventSystem : ReactiveSystem<GameEntity> {

    public EffectRemovedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.EffectRemoved.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasEffectRemoved && entity.hasEffectRemovedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.effectRemoved;
            foreach (var listener in e.effectRemovedListener.value.ToArray()) {
                listener.OnEffectRemoved(e, component.effects);
            }
        }
    }
}
