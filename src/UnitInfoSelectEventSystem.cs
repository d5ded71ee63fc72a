/*
 * Forwards UnitInfoSelect additions and replacements in the Game context, passing the changed
 * entity's unitUid and equipmentTabEnable to every listener of every UnitInfoSelectListener
 * entity.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Broadcast pattern: every entity holding a UnitInfoSelectListener is told when any entity gains
/// or replaces UnitInfoSelect.
/// </summary>
public sealed class UnitInfoSelectEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public UnitInfoSelectEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.UnitInfoSelectListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.UnitInfoSelect.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasUnitInfoSelect;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            // Read at execution; several replacements before then produce one call per listener
            // with the last unitUid and flag, because collected entities form a set.
            var component = e.unitInfoSelect;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.unitInfoSelectListener.value.ToArray()) {
                    listenerValue.OnUnitInfoSelect(e, component.unitUid, component.equipmentTabEnable);
                }
            }
        }
    }
}
