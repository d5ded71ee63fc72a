/*
 * Tells an entity's own removal listeners when its AssignedGroup component is taken away; no
 * component data is passed, since it is gone.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AssignedGroupRemovedEventSystem : ReactiveSystem<GameEntity> {
    public AssignedGroupRemovedEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.AssignedGroup.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // If the component was added again after removal but before execution, this check fails
        // and no removal is announced.
        return !entity.hasAssignedGroup && entity.hasAssignedGroupRemovedListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            foreach (var listener in entity.assignedGroupRemovedListener.value.ToArray()) {
                listener.OnAssignedGroupRemoved(entity);
            }
        }
    }
}
