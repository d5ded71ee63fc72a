/*
 * Calls OnSelectedUnitGroupRemoved on each listener stored on the very entity whose
 * SelectedUnitGroup flag was cleared; no shared listener group is involved.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Fires when SelectedUnitGroup is taken away. Only listeners registered on that same entity are
/// told.
/// </summary>
public sealed class SelectedUnitGroupRemovedEventSystem : ReactiveSystem<GameEntity> {

    public SelectedUnitGroupRemovedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.SelectedUnitGroup.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // An entity re-flagged before Execute, or one carrying no
        // SelectedUnitGroupRemovedListener, is dropped; for example, a flag cleared and set again
        // in one frame notifies nobody.
        return !entity.isSelectedUnitGroup && entity.hasSelectedUnitGroupRemovedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.selectedUnitGroupRemovedListener.value.ToArray()) {
                listener.OnSelectedUnitGroupRemoved(e);
            }
        }
    }
}
