using System.Collections.Generic;
using Entitas;

/// <summary>
/// Fires when Burning is taken away. Only listeners registered on that same entity are told.
/// </summary>
public sealed class BurningRemovedEventSystem : ReactiveSystem<GameEntity> {

    public BurningRemovedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Burning.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        return !entity.isBurning && entity.hasBurningRemovedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.burningRemovedListener.value.ToArray()) {
                listener.OnBurningRemoved(e);
            }
        }
    }
}
