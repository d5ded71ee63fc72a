/*
 * Reacts to the Enemy flag being set on a game entity and hands that entity to every callback of
 * every EnemyListener entity. Filter drops entities whose flag was cleared again before Execute,
 * so setting and then clearing the flag within one cycle reports nothing.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Broadcast pattern: every entity holding a EnemyListener is told when any entity gets the Enemy
/// flag.
/// </summary>
public sealed class EnemyEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public EnemyEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.EnemyListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Enemy.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isEnemy;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in _listeners.GetEntities()) {
                // Copying the list lets a callback unregister itself without breaking the loop.
                foreach (var listenerValue in listener.enemyListener.value.ToArray()) {
                    listenerValue.OnEnemy(e);
                }
            }
        }
    }
}
