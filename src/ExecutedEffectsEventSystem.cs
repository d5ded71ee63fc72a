/*
 * Forwards newly added executed-effects data on a game entity to the listeners attached to that
 * same entity; entities without a listener component are dropped by the filter.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Ability;

public sealed class ExecutedEffectsEventSystem : ReactiveSystem<GameEntity> {

    public ExecutedEffectsEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.ExecutedEffects.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasExecutedEffects && entity.hasExecutedEffectsListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.executedEffects;
            // Listeners are read from a copy, so a callback that adds or removes listeners does
            // not disturb this loop.
            foreach (var listener in e.executedEffectsListener.value.ToArray()) {
                listener.OnExecutedEffects(e, component.data);
            }
        }
    }
}
