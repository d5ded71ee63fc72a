/*
 * Sends the heart value of an added new-arena component on a UI entity to every listener entity in
 * the new-arena listener group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class NewArenaUiEventSystem : ReactiveSystem<UiEntity> {

    readonly IGroup<UiEntity> _listeners;

    public NewArenaUiEventSystem(Contexts contexts) : base(contexts.ui) {
        _listeners = contexts.ui.GetGroup(UiMatcher.NewArenaUiListener);
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
        return context.CreateCollector(UiMatcher.NewArenaUi.Added());
    }

    protected override bool Filter(UiEntity entity) {
        return entity.hasNewArenaUi;
    }

    protected override void Execute(List<UiEntity> entities) {
        foreach (var e in entities) {
            var component = e.newArenaUi;
            // GetEntities returns the group's current members, so listener entities added since
            // construction are included; with none, the component is read but no call is made.
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.newArenaUiListener.value.ToArray()) {
                    listenerValue.OnNewArenaUi(e, component.heart);
                }
            }
        }
    }
}
