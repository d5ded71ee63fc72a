/*
 * Entitas reactive system. Its collector gathers UI entities whose BattleCompletedUi was added or
 * replaced since the last run. Filter drops any entity that lost the component in the meantime.
 * Execute sends each result to every listener object held by every listener entity. It follows the
 * same pattern as the other generated event systems.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Tells every BattleCompletedUiListener entity the result and rewards of a finished battle.
/// </summary>
public sealed class BattleCompletedUiEventSystem : ReactiveSystem<UiEntity> {

    readonly IGroup<UiEntity> _listeners;

    public BattleCompletedUiEventSystem(Contexts contexts) : base(contexts.ui) {
        _listeners = contexts.ui.GetGroup(UiMatcher.BattleCompletedUiListener);
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
        return context.CreateCollector(UiMatcher.BattleCompletedUi.Added());
    }

    protected override bool Filter(UiEntity entity) {
        return entity.hasBattleCompletedUi;
    }

    protected override void Execute(List<UiEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleCompletedUi;
            foreach (var listener in _listeners.GetEntities()) {
                // The loop runs over a copy of the listener list, so a callback can add or remove
                // listeners without disturbing it.
                foreach (var listenerValue in listener.battleCompletedUiListener.value.ToArray()) {
                    listenerValue.OnBattleCompletedUi(e, component.isWin, component.rewards);
                }
            }
        }
    }
}
