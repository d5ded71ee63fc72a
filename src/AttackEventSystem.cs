/*
 * Calls an entity's own Attack listeners when the Attack flag is set on it; a flag carries no
 * data, so only the entity is passed.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AttackEventSystem : ReactiveSystem<GameEntity> {
    public AttackEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Attack.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isAttack && entity.hasAttackListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            // The copy lets a listener unregister itself during OnAttack without disturbing the
            // loop.
            foreach (var listener in entity.attackListener.value.ToArray()) {
                listener.OnAttack(entity);
            }
        }
    }
}
