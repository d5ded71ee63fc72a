/*
 * Broadcasts the item dictionary of a player entity, whenever an items component is added, to
 * every entity in the items-listener group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class ItemsEventSystem : ReactiveSystem<PlayerEntity> {

    readonly IGroup<PlayerEntity> _listeners;

    public ItemsEventSystem(Contexts contexts) : base(contexts.player) {
        _listeners = contexts.player.GetGroup(PlayerMatcher.ItemsListener);
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) {
        return context.CreateCollector(PlayerMatcher.Items.Added());
    }

    protected override bool Filter(PlayerEntity entity) {
        return entity.hasItems;
    }

    protected override void Execute(List<PlayerEntity> entities) {
        foreach (var e in entities) {
            var component = e.items;
            // Nested loops mean each changed player entity reaches each listener value on each
            // listener entity; with two changed players and three listener values, six calls are
            // made.
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.itemsListener.value.ToArray()) {
                    listenerValue.OnItems(e, component.dict);
                }
            }
        }
    }
}
