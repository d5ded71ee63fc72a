/*
 * Reports the clearing of an entity's stationary flag to the removal listeners on that entity
 * itself.
 */
using System.Collections.Generic;
using Entitas;

public sealed class GameStationaryRemovedEventSystem : ReactiveSystem<GameEntity> {

    public GameStationaryRemovedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Stationary.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // An entity whose flag was set again before this run, or which has no removal listener,
        // gets no callback.
        return !entity.isStationary && entity.hasGameStationaryRemovedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.gameStationaryRemovedListener.value.ToArray()) {
                listener.OnStationaryRemoved(e);
            }
        }
    }
}
