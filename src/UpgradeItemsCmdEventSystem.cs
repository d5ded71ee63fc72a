/*
 * Forwards UpgradeItemsCmd additions and replacements in the Game context: each changed entity,
 * its itemKey and its items go to every listener of every UpgradeItemsCmdListener entity.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Broadcast pattern: every entity holding a UpgradeItemsCmdListener is told when any entity gains
/// or replaces UpgradeItemsCmd.
/// </summary>
public sealed class UpgradeItemsCmdEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;

    public UpgradeItemsCmdEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.UpgradeItemsCmdListener);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.UpgradeItemsCmd.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasUpgradeItemsCmd;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            // The component is read when Execute runs, so items is passed as the component holds
            // it then, and several replacements before execution produce a single call.
            var component = e.upgradeItemsCmd;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.upgradeItemsCmdListener.value.ToArray()) {
                    listenerValue.OnUpgradeItemsCmd(e, component.itemKey, component.items);
                }
            }
        }
    }
}
