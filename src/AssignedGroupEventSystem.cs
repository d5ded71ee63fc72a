/*
 * Hands position and group to the entity's own AssignedGroup listeners whenever that entity gets
 * an AssignedGroup component.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AssignedGroupEventSystem : ReactiveSystem<GameEntity> {
    public AssignedGroupEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.AssignedGroup.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // An entity whose AssignedGroup was removed before execution, or that has no listener list
        // of its own, fails this check and is not reported.
        return entity.hasAssignedGroup && entity.hasAssignedGroupListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.assignedGroup;
            foreach (var listener in entity.assignedGroupListener.value.ToArray()) {
                listener.OnAssignedGroup(entity, component.position, component.group);
            }
        }
    }
}
