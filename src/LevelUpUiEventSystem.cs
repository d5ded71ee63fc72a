/*
 * Relays the gold, meat and token amounts from an added level-up component on a UI entity to every
 * listener entity in a group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LevelUpUiEventSystem : ReactiveSystem<UiEntity> {

    readonly IGroup<UiEntity> _listeners;

    public LevelUpUiEventSystem(Contexts contexts) : base(contexts.ui) {
        _listeners = contexts.ui.GetGroup(UiMatcher.LevelUpUiListener);
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
        return context.CreateCollector(UiMatcher.LevelUpUi.Added());
    }

    protected override bool Filter(UiEntity entity) {
        // Only presence of the component is checked; listener entities are found through the
        // group, not on this entity.
        return entity.hasLevelUpUi;
    }

    protected override void Execute(List<UiEntity> entities) {
        foreach (var e in entities) {
            var component = e.levelUpUi;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.levelUpUiListener.value.ToArray()) {
                    // All three amounts come from the single component read taken before the
                    // listener loop.
                    listenerValue.OnLevelUpUi(e, component.gold, component.meat, component.token);
                }
            }
        }
    }
}
