/*
 * Calls the stationary listeners held on an entity once the stationary flag is added to it, as
 * gathered since the system last ran.
 */
using System.Collections.Generic;
using Entitas;

public sealed class GameStationaryEventSystem : ReactiveSystem<GameEntity> {

    public GameStationaryEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Stationary.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // Both the flag and a listener component must be present when Execute runs; otherwise the
        // entity is skipped.
        return entity.isStationary && entity.hasGameStationaryListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.gameStationaryListener.value.ToArray()) {
                listener.OnStationary(e);
            }
        }
    }
}
