/*
 * Notifies an entity's own removal listeners when its in-battle flag is cleared; only the entity
 * is passed.
 */
using System.Collections.Generic;
using Entitas;

public sealed class InBattleRemovedEventSystem : ReactiveSystem<GameEntity> {

    public InBattleRemovedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.InBattle.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // If the flag came back before this run, the removal is not reported, since the entity is
        // no longer out of battle.
        return !entity.isInBattle && entity.hasInBattleRemovedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.inBattleRemovedListener.value.ToArray()) {
                listener.OnInBattleRemoved(e);
            }
        }
    }
}
