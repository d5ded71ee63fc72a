/*
 * Calls the in-battle listeners on an entity once its in-battle flag is added, provided the flag
 * and a listener component are still there at run time.
 */
using System.Collections.Generic;
using Entitas;

public sealed class InBattleEventSystem : ReactiveSystem<GameEntity> {

    public InBattleEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.InBattle.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isInBattle && entity.hasInBattleListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            // The copy lets a listener unsubscribe during its own call.
            foreach (var listener in e.inBattleListener.value.ToArray()) {
                listener.OnInBattle(e);
            }
        }
    }
}
