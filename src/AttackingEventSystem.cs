/*
 * Raises OnAttacking on an entity's own listeners when that entity gains the Attacking flag.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AttackingEventSystem : ReactiveSystem<GameEntity> {
    public AttackingEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Attacking.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // The flag must still be set at execution time and the listener list must be on the same
        // entity; other entities' listeners are never consulted.
        return entity.isAttacking && entity.hasAttackingListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            foreach (var listener in entity.attackingListener.value.ToArray()) {
                listener.OnAttacking(entity);
            }
        }
    }
}
