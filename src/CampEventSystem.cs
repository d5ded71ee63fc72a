using System.Collections.Generic;
using Entitas;

/// <summary>
/// Each CampListener entity hears about every player entity whose camp is added or replaced.
/// </summary>
public sealed class CampEventSystem : ReactiveSystem<PlayerEntity> {

    readonly IGroup<PlayerEntity> _listeners;

    public CampEventSystem(Contexts contexts) : base(contexts.player) {
        _listeners = contexts.player.GetGroup(PlayerMatcher.CampListener);
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) {
        return context.CreateCollector(PlayerMatcher.Camp.Added());
    }

    protected override bool Filter(PlayerEntity entity) {
        // Listeners are separate entities, so only the camp itself is checked here.
        return entity.hasCamp;
    }

    protected override void Execute(List<PlayerEntity> entities) {
        foreach (var e in entities) {
            var component = e.camp;
            foreach (var listener in _listeners.GetEntities()) {
                foreach (var listenerValue in listener.campListener.value.ToArray()) {
                    listenerValue.OnCamp(e, component.units);
                }
            }
        }
    }
}
