using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose Damage was added or replaced are
/// notified.
/// </summary>
public sealed class DamageEventSystem : ReactiveSystem<GameEntity> {

    public DamageEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Damage.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasDamage && entity.hasDamageListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.damage;
            foreach (var listener in e.damageListener.value.ToArray()) {
                listener.OnDamage(e, component.list);
            }
        }
    }
}
