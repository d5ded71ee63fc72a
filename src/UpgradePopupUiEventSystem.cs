/*
 * Forwards UpgradePopupUi additions and replacements in the Ui context, passing the changed entity
 * and its unitType to every listener of every UpgradePopupUiListener entity.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Broadcasts the unit type of an opened upgrade popup to every listener entity.
/// </summary>
public sealed class UpgradePopupUiEventSystem : ReactiveSystem<UiEntity> {

    readonly IGroup<UiEntity> _listeners;

    public UpgradePopupUiEventSystem(Contexts contexts) : base(contexts.ui) {
        _listeners = contexts.ui.GetGroup(UiMatcher.UpgradePopupUiListener);
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
        return context.CreateCollector(UiMatcher.UpgradePopupUi.Added());
    }

    protected override bool Filter(UiEntity entity) {
        // Entities whose UpgradePopupUi was removed after collection are skipped; a popup replaced
        // twice before execution is reported once, with the latest unitType.
        return entity.hasUpgradePopupUi;
    }

    protected override void Execute(List<UiEntity> entities) {
        foreach (var e in entities) {
            var component = e.upgradePopupUi;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.upgradePopupUiListener.value.ToArray()) {
                    listenerValue.OnUpgradePopupUi(e, component.unitType);
                }
            }
        }
    }
}
