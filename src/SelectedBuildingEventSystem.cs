using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose SelectedBuilding flag was set are
/// notified.
/// </summary>
public sealed class SelectedBuildingEventSystem : ReactiveSystem<GameEntity> {

    public SelectedBuildingEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.SelectedBuilding.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isSelectedBuilding && entity.hasSelectedBuildingListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.selectedBuildingListener.value.ToArray()) {
                listener.OnSelectedBuilding(e);
            }
        }
    }
}
