/*
 * Broadcasts each added Arena component to every ArenaListener in the game context, passing the
 * current id, current level and trophies needed for the next level.
 */
using System.Collections.Generic;
using Entitas;

public sealed class ArenaEventSystem : ReactiveSystem<GameEntity> {
    readonly IGroup<GameEntity> _listeners;

    public ArenaEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.ArenaListener);
    }
    
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Arena.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasArena;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.arena;
            // The nested loops call each listener once per changed entity; with two changed
            // entities and three listeners, OnArena runs six times.
            foreach (var e in _listeners.GetEntities()) {
                foreach (var listener in e.arenaListener.value.ToArray()) {
                    listener.OnArena(entity, component.currentId, component.currentLevel, component.requiredTrophyForNextLevel);
                }
            }
        }
    }
}
