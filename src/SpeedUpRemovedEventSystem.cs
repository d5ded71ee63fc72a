/*
 * Reacts to the SpeedUp flag being cleared on any Game entity and passes that entity to every
 * listener of every SpeedUpRemovedListener entity.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Fires when SpeedUp is taken away. Every entity holding a SpeedUpRemovedListener is told,
/// wherever the change happened.
/// </summary>
public sealed class SpeedUpRemovedEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public SpeedUpRemovedEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.SpeedUpRemovedListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.SpeedUp.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // Only requires the flag to still be absent; the changed entity needs no listener of its
        // own. An entity flagged again before execution is skipped, and one cleared twice is
        // reported once.
        return !entity.isSpeedUp;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.speedUpRemovedListener.value.ToArray()) {
                    listenerValue.OnSpeedUpRemoved(e);
                }
            }
        }
    }
}
