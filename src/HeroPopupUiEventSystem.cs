/*
 * Announces the hero-popup flag on a UI entity to all listener entities in a group, rather than to
 * listeners on the flagged entity itself.
 */
using System.Collections.Generic;
using Entitas;

public sealed class HeroPopupUiEventSystem : ReactiveSystem<UiEntity> {

    readonly IGroup<UiEntity> _listeners;

    public HeroPopupUiEventSystem(Contexts contexts) : base(contexts.ui) {
        // The group is fetched once and stays live, so listener entities created later are
        // included on the next run.
        _listeners = contexts.ui.GetGroup(UiMatcher.HeroPopupUiListener);
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
        return context.CreateCollector(UiMatcher.HeroPopupUi.Added());
    }

    protected override bool Filter(UiEntity entity) {
        return entity.isHeroPopupUi;
    }

    protected override void Execute(List<UiEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.heroPopupUiListener.value.ToArray()) {
                    listenerValue.OnHeroPopupUi(e);
                }
            }
        }
    }
}
