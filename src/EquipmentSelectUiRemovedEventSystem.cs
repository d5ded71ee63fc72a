/*
 * Notifies every registered listener when a UI entity loses its equipment-select component.
 * Listeners live on separate entities gathered by a group, so each removal reaches all of them,
 * not just the changed entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class EquipmentSelectUiRemovedEventSystem : ReactiveSystem<UiEntity> {

    readonly IGroup<UiEntity> _listeners;

    public EquipmentSelectUiRemovedEventSystem(Contexts contexts) : base(contexts.ui) {
        _listeners = contexts.ui.GetGroup(UiMatcher.EquipmentSelectUiRemovedListener);
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
        return context.CreateCollector(UiMatcher.EquipmentSelectUi.Removed());
    }

    protected override bool Filter(UiEntity entity) {
        // Skips entities that got the component back before this system ran, so a remove-then-add
        // is not reported.
        return !entity.hasEquipmentSelectUi;
    }

    protected override void Execute(List<UiEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.equipmentSelectUiRemovedListener.value.ToArray()) {
                    listenerValue.OnEquipmentSelectUiRemoved(e);
                }
            }
        }
    }
}
