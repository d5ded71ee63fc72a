/*
 * Sends OnSelectedBuildingRemoved to the listeners in an entity's own list when that entity loses
 * the SelectedBuilding flag; listeners on other entities are never consulted.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Fires when SelectedBuilding is taken away. Only listeners registered on that same entity are
/// told.
/// </summary>
public sealed class SelectedBuildingRemovedEventSystem : ReactiveSystem<GameEntity> {

    public SelectedBuildingRemovedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.SelectedBuilding.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // Skipped if the flag came back before execution, and also if the entity has no listener
        // list, which Execute would otherwise dereference.
        return !entity.isSelectedBuilding && entity.hasSelectedBuildingRemovedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.selectedBuildingRemovedListener.value.ToArray()) {
                listener.OnSelectedBuildingRemoved(e);
            }
        }
    }
}
