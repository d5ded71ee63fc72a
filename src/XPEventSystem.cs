/*
 * Forwards XP additions and replacements in the Player context, passing each changed entity and
 * its value to every listener of every XPListener entity.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Broadcasts every XP add or replace to all XPListener entities.
/// </summary>
public sealed class XPEventSystem : ReactiveSystem<PlayerEntity> {

    readonly IGroup<PlayerEntity> _listeners;

    public XPEventSystem(Contexts contexts) : base(contexts.player) {
        _listeners = contexts.player.GetGroup(PlayerMatcher.XPListener);
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) {
        return context.CreateCollector(PlayerMatcher.XP.Added());
    }

    protected override bool Filter(PlayerEntity entity) {
        return entity.hasXP;
    }

    protected override void Execute(List<PlayerEntity> entities) {
        foreach (var e in entities) {
            // For example, XP replaced with 100 and then 140 before execution gives one OnXP(e,
            // 140) per listener.
            var component = e.xP;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.xPListener.value.ToArray()) {
                    listenerValue.OnXP(e, component.value);
                }
            }
        }
    }
}
