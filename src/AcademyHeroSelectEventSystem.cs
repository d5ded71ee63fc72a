/*
 * Forwards each newly added AcademyHeroSelect component, with its type, to every listener held by
 * any entity in the game context.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AcademyHeroSelectEventSystem : ReactiveSystem<GameEntity> {
    /// <summary>
    /// Entities carrying AcademyHeroSelectListener; a listener here hears about selections on every
    /// entity, not just its own.
    /// </summary>
    readonly IGroup<GameEntity> _listeners;
    
    public AcademyHeroSelectEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AcademyHeroSelectListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.AcademyHeroSelect.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasAcademyHeroSelect;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.academyHeroSelect;
            foreach (var e in _listeners.GetEntities()) {
                // ToArray copies the list first, so a listener that removes itself during its
                // callback cannot break this loop.
                foreach (var listener in e.academyHeroSelectListener.value.ToArray()) {
                    listener.OnAcademyHeroSelect(entity, component.type);
                }
            }
        }
    }
}
