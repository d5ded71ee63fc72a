/*
 * Reacts when game entities gain the SelectedUnitGroup flag. Filter drops entities whose flag was
 * cleared again before Execute, and entities without a listener component. Each stored listener is
 * then called with the entity.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose SelectedUnitGroup flag was set are
/// notified.
/// </summary>
public sealed class SelectedUnitGroupEventSystem : ReactiveSystem<GameEntity> {

    public SelectedUnitGroupEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.SelectedUnitGroup.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isSelectedUnitGroup && entity.hasSelectedUnitGroupListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            // This walks a copy, so a callback may add or remove listeners without disturbing the
            // loop.
            foreach (var listener in e.selectedUnitGroupListener.value.ToArray()) {
                listener.OnSelectedUnitGroup(e);
            }
        }
    }
}
