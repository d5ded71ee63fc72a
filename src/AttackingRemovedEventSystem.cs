/*
 * Raises OnAttackingRemoved on an entity's own listeners once the Attacking flag has been cleared
 * from it.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AttackingRemovedEventSystem : ReactiveSystem<GameEntity> {
    public AttackingRemovedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Attacking.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // A flag cleared and set again before execution reads as still attacking here, so no
        // removal event fires.
        return !entity.isAttacking && entity.hasAttackingRemovedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            foreach (var listener in entity.attackingRemovedListener.value.ToArray()) {
                listener.OnAttackingRemoved(entity);
            }
        }
    }
}
