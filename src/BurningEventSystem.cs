using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose Burning flag was set are notified.
/// </summary>
public sealed class BurningEventSystem : ReactiveSystem<GameEntity> {

    public BurningEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Burning.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isBurning && entity.hasBurningListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.burningListener.value.ToArray()) {
                listener.OnBurning(e);
            }
        }
    }
}
