/*
 * Broadcasts each addition or replacement of EquipmentSelectUi on a Ui entity. The entity, its
 * itemKey and its itemElement go to every callback of every listener entity, and entities that
 * lost the component before Execute are filtered out.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Listeners sit on separate entities in a group, so each one hears about every selection.
/// </summary>
public sealed class EquipmentSelectUiEventSystem : ReactiveSystem<UiEntity> {

    readonly IGroup<UiEntity> _listeners;

    public EquipmentSelectUiEventSystem(Contexts contexts) : base(contexts.ui) {
        _listeners = contexts.ui.GetGroup(UiMatcher.EquipmentSelectUiListener);
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
        return context.CreateCollector(UiMatcher.EquipmentSelectUi.Added());
    }

    protected override bool Filter(UiEntity entity) {
        return entity.hasEquipmentSelectUi;
    }

    protected override void Execute(List<UiEntity> entities) {
        foreach (var e in entities) {
            // Read once, so every listener for this entity receives the same itemKey and
            // itemElement pair.
            var component = e.equipmentSelectUi;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.equipmentSelectUiListener.value.ToArray()) {
                    listenerValue.OnEquipmentSelectUi(e, component.itemKey, component.itemElement);
                }
            }
        }
    }
}
