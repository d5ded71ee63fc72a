/*
 * Tells every DropHereUiRemovedListener entity when the unique DropHereUi flag is removed. The
 * collector gathers the entity that lost it, Filter skips it if it is flagged again, and each
 * callback receives that entity.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Removal counterpart of DropHereUiEventSystem, with its own listener list.
/// </summary>
public sealed class DropHereUiRemovedEventSystem : ReactiveSystem<UiEntity> {

    readonly IGroup<UiEntity> _listeners;

    public DropHereUiRemovedEventSystem(Contexts contexts) : base(contexts.ui) {
        _listeners = contexts.ui.GetGroup(UiMatcher.DropHereUiRemovedListener);
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
        return context.CreateCollector(UiMatcher.DropHereUi.Removed());
    }

    protected override bool Filter(UiEntity entity) {
        // A flag set again before Execute cancels the notification.
        return !entity.isDropHereUi;
    }

    protected override void Execute(List<UiEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in _listeners.GetEntities()) {
                // The list is copied first, so a callback that adds or removes listeners does not
                // disturb this loop.
                foreach (var listenerValue in listener.dropHereUiRemovedListener.value.ToArray()) {
                    listenerValue.OnDropHereUiRemoved(e);
                }
            }
        }
    }
}
