/*
 * Reactive Entitas system in the player context. Every added or replaced BattleKeyTime is passed
 * to every listener object on every BattleKeyTimeListener entity, together with the entity that
 * changed. Entities that lost the component before the system ran are filtered out.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Any-target event: every BattleKeyTimeListener entity hears each change of the key timer.
/// </summary>
public sealed class BattleKeyTimeEventSystem : ReactiveSystem<PlayerEntity> {

    readonly IGroup<PlayerEntity> _listeners;

    public BattleKeyTimeEventSystem(Contexts contexts) : base(contexts.player) {
        _listeners = contexts.player.GetGroup(PlayerMatcher.BattleKeyTimeListener);
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) {
        return context.CreateCollector(PlayerMatcher.BattleKeyTime.Added());
    }

    protected override bool Filter(PlayerEntity entity) {
        return entity.hasBattleKeyTime;
    }

    protected override void Execute(List<PlayerEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleKeyTime;
            foreach (var listener in _listeners.GetEntities()) {
                // The loop runs over a snapshot, so listeners that unsubscribe inside
                // OnBattleKeyTime do not change the collection being walked.
                foreach (var listenerValue in listener.battleKeyTimeListener.value.ToArray()) {
                    listenerValue.OnBattleKeyTime(e, component.time);
                }
            }
        }
    }
}
