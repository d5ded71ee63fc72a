/*
 * Tells an entity's own removal listeners that its move-speed modifier was removed; no multiplier
 * or additive value is passed, since the component is gone.
 */
using System.Collections.Generic;
using Entitas;

public sealed class MoveSpeedModifierRemovedEventSystem : ReactiveSystem<GameEntity> {

    public MoveSpeedModifierRemovedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.MoveSpeedModifier.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // Skips the entity if a modifier was added back before this run or it has no removal
        // listener.
        return !entity.hasMoveSpeedModifier && entity.hasMoveSpeedModifierRemovedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.moveSpeedModifierRemovedListener.value.ToArray()) {
                listener.OnMoveSpeedModifierRemoved(e);
            }
        }
    }
}
