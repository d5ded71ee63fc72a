/*
 * Forwards SelectItemUi additions and replacements in the Ui context: each changed entity's
 * itemKey, read when Execute runs, goes to every listener of every SelectItemUiListener entity.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Broadcasts the selected item key to every SelectItemUiListener entity.
/// </summary>
public sealed class SelectItemUiEventSystem : ReactiveSystem<UiEntity> {

    readonly IGroup<UiEntity> _listeners;

    public SelectItemUiEventSystem(Contexts contexts) : base(contexts.ui) {
        _listeners = contexts.ui.GetGroup(UiMatcher.SelectItemUiListener);
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
        return context.CreateCollector(UiMatcher.SelectItemUi.Added());
    }

    protected override bool Filter(UiEntity entity) {
        // Drops entities whose SelectItemUi was removed after being collected, so e.selectItemUi
        // is present in Execute.
        return entity.hasSelectItemUi;
    }

    protected override void Execute(List<UiEntity> entities) {
        foreach (var e in entities) {
            var component = e.selectItemUi;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.selectItemUiListener.value.ToArray()) {
                    listenerValue.OnSelectItemUi(e, component.itemKey);
                }
            }
        }
    }
}
