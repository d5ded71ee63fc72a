using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose DropChest flag was set are notified.
/// </summary>
public sealed class DropChestEventSystem : ReactiveSystem<GameEntity> {

    public DropChestEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.DropChest.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isDropChest && entity.hasDropChestListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.dropChestListener.value.ToArray()) {
                listener.OnDropChest(e);
            }
        }
    }
}
