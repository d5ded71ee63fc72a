/*
 * In the ui context, broadcasts the item keys of each added AutoSelectedToUpgradeUi component to
 * every listener registered on any ui entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AutoSelectedToUpgradeUiEventSystem : ReactiveSystem<UiEntity> {
    /// <summary>
    /// Ui entities carrying AutoSelectedToUpgradeUiListener; the group updates itself as such
    /// entities appear or lose the component.
    /// </summary>
    readonly IGroup<UiEntity> _listeners;

    public AutoSelectedToUpgradeUiEventSystem(Contexts contexts) : base(contexts.ui) {
        _listeners = contexts.ui.GetGroup(UiMatcher.AutoSelectedToUpgradeUiListener);
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
        return context.CreateCollector(UiMatcher.AutoSelectedToUpgradeUi.Added());
    }

    protected override bool Filter(UiEntity entity) {
        return entity.hasAutoSelectedToUpgradeUi;
    }

    protected override void Execute(List<UiEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.autoSelectedToUpgradeUi;
            foreach (var e in _listeners.GetEntities()) {
                foreach (var listener in e.autoSelectedToUpgradeUiListener.value.ToArray()) {
                    // Every listener receives the same itemKeys value taken from the component.
                    listener.OnAutoSelectedToUpgradeUi(entity, component.itemKeys);
                }
            }
        }
    }
}
