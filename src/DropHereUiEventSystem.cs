/*
 * Collects ui entities whose DropHereUi flag gets set, then for each one calls every handler held
 * by the listener-group entities, so a listener hears about flags set on any ui entity, not just
 * its own.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Every listener entity hears about every entity that gains the DropHereUi flag.
/// </summary>
public sealed class DropHereUiEventSystem : ReactiveSystem<UiEntity> {

    readonly IGroup<UiEntity> _listeners;

    public DropHereUiEventSystem(Contexts contexts) : base(contexts.ui) {
        _listeners = contexts.ui.GetGroup(UiMatcher.DropHereUiListener);
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
        return context.CreateCollector(UiMatcher.DropHereUi.Added());
    }

    protected override bool Filter(UiEntity entity) {
        // An entity whose flag was cleared again before Execute runs is skipped, so no event is
        // sent for it.
        return entity.isDropHereUi;
    }

    protected override void Execute(List<UiEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in _listeners.GetEntities()) {
                // Loops over a copy, so a handler may add or remove listeners without breaking
                // this loop.
                foreach (var listenerValue in listener.dropHereUiListener.value.ToArray()) {
                    listenerValue.OnDropHereUi(e);
                }
            }
        }
    }
}
