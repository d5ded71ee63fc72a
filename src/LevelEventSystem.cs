/*
 * Passes the value of a newly added level component to the level listeners stored on that same
 * game entity.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Data;

public sealed class LevelEventSystem : ReactiveSystem<GameEntity> {

    public LevelEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Level.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // Without a listener component on the entity there is no one to call, so such entities are
        // filtered out.
        return entity.hasLevel && entity.hasLevelListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.level;
            foreach (var listener in e.levelListener.value.ToArray()) {
                listener.OnLevel(e, component.value);
            }
        }
    }
}
