/*
 * Reacts to the SpeedUp flag being set on Game entities and hands each flagged entity to every
 * listener of every SpeedUpListener entity, whichever entity the listeners sit on.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Broadcast pattern: every entity holding a SpeedUpListener is told when any entity gets the
/// SpeedUp flag.
/// </summary>
public sealed class SpeedUpEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public SpeedUpEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.SpeedUpListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.SpeedUp.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // Rechecks the flag because the collector keeps entities that lost it again before
        // execution; such entities are not reported.
        return entity.isSpeedUp;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.speedUpListener.value.ToArray()) {
                    listenerValue.OnSpeedUp(e);
                }
            }
        }
    }
}
