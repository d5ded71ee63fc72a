/*
 * Fires the pick-up callback on an entity's own listeners after the pick-up flag is added to it,
 * with nothing passed besides the entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PickUpEventSystem : ReactiveSystem<GameEntity> {

    public PickUpEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.PickUp.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isPickUp && entity.hasPickUpListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            // Iterates a snapshot, so listener changes made during a call apply from the next
            // event on.
            foreach (var listener in e.pickUpListener.value.ToArray()) {
                listener.OnPickUp(e);
            }
        }
    }
}
