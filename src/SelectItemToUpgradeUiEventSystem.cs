/*
 * Watches the Ui context for SelectItemToUpgradeUi being added or replaced and forwards its
 * itemKey and isSelected to every listener of every SelectItemToUpgradeUiListener entity, once per
 * changed entity, with the values current at execution.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Reports each item picked or cleared for an upgrade to all listener entities.
/// </summary>
public sealed class SelectItemToUpgradeUiEventSystem : ReactiveSystem<UiEntity> {

    readonly IGroup<UiEntity> _listeners;

    public SelectItemToUpgradeUiEventSystem(Contexts contexts) : base(contexts.ui) {
        _listeners = contexts.ui.GetGroup(UiMatcher.SelectItemToUpgradeUiListener);
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
        return context.CreateCollector(UiMatcher.SelectItemToUpgradeUi.Added());
    }

    protected override bool Filter(UiEntity entity) {
        // Only the component's presence is tested, so isSelected false still goes through and
        // listeners must check it themselves.
        return entity.hasSelectItemToUpgradeUi;
    }

    protected override void Execute(List<UiEntity> entities) {
        foreach (var e in entities) {
            var component = e.selectItemToUpgradeUi;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.selectItemToUpgradeUiListener.value.ToArray()) {
                    listenerValue.OnSelectItemToUpgradeUi(e, component.itemKey, component.isSelected);
                }
            }
        }
    }
}
