using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose Building was added or replaced are
/// notified.
/// </summary>
public sealed class BuildingEventSystem : ReactiveSystem<GameEntity> {

    public BuildingEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Building.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasBuilding && entity.hasBuildingListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.building;
            foreach (var listener in e.buildingListener.value.ToArray()) {
                listener.OnBuilding(e, component.position);
            }
        }
    }
}
