/*
 * Forwards UnitItemSelect additions and replacements in the Game context, passing each changed
 * entity and its unitUid to every listener held by any UnitItemSelectListener entity.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Broadcast pattern: every entity holding a UnitItemSelectListener is told when any entity gains
/// or replaces UnitItemSelect.
/// </summary>
public sealed class UnitItemSelectEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public UnitItemSelectEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.UnitItemSelectListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.UnitItemSelect.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // Drops entities whose UnitItemSelect was removed after collection; a unitUid replaced
        // twice is sent once, with its latest value.
        return entity.hasUnitItemSelect;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.unitItemSelect;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.unitItemSelectListener.value.ToArray()) {
                    listenerValue.OnUnitItemSelect(e, component.unitUid);
                }
            }
        }
    }
}
