/*
 * Tells the entity's own removal listeners that its pick-up flag was cleared, for each such entity
 * collected since the last run.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PickUpRemovedEventSystem : ReactiveSystem<GameEntity> {

    public PickUpRemovedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.PickUp.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // A flag restored before this run cancels the notice, as does a missing removal listener.
        return !entity.isPickUp && entity.hasPickUpRemovedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.pickUpRemovedListener.value.ToArray()) {
                listener.OnPickUpRemoved(e);
            }
        }
    }
}
