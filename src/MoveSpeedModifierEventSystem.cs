/*
 * Passes the multiplier and additive amount of an added move-speed modifier to the listeners kept
 * on the same game entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class MoveSpeedModifierEventSystem : ReactiveSystem<GameEntity> {

    public MoveSpeedModifierEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.MoveSpeedModifier.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasMoveSpeedModifier && entity.hasMoveSpeedModifierListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.moveSpeedModifier;
            foreach (var listener in e.moveSpeedModifierListener.value.ToArray()) {
                // Every listener for this entity gets its values from the component captured
                // before the loop.
                listener.OnMoveSpeedModifier(e, component.multiplier, component.add);
            }
        }
    }
}
