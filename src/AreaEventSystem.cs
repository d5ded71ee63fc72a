/*
 * Tells an entity's own Area listeners the new size whenever an Area component is added to that
 * same entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AreaEventSystem : ReactiveSystem<GameEntity> {
    public AreaEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Area.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // Both checks are needed: an entity without its own AreaListener is skipped silently,
        // since this system keeps no global listener group.
        return entity.hasArea && entity.hasAreaListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.area;
            foreach (var listener in entity.areaListener.value.ToArray()) {
                listener.OnArea(entity, component.size);
            }
        }
    }
}
