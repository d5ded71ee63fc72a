/*
 * Hands the data of an added load-battle component to all entities in the load-battle listener
 * group, for each game entity that got the component since the last run.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Battle;

public sealed class LoadBattleEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public LoadBattleEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.LoadBattleListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.LoadBattle.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // Only requires the component still be present; an entity with no listeners of its own
        // still triggers calls to the group's listeners.
        return entity.hasLoadBattle;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.loadBattle;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.loadBattleListener.value.ToArray()) {
                    listenerValue.OnLoadBattle(e, component.data);
                }
            }
        }
    }
}
