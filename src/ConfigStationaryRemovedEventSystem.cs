/*
 * Notifies an entity's own callbacks when the Stationary flag leaves a config entity. The
 * collector gathers such entities, Filter keeps those still unflagged that carry a
 * removed-listener component, and Execute calls each of that entity's callbacks with it.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Config-context twin of GameStationaryRemovedEventSystem.
/// </summary>
public sealed class ConfigStationaryRemovedEventSystem : ReactiveSystem<ConfigEntity> {

    public ConfigStationaryRemovedEventSystem(Contexts contexts) : base(contexts.config) {
    }

    protected override ICollector<ConfigEntity> GetTrigger(IContext<ConfigEntity> context) {
        return context.CreateCollector(ConfigMatcher.Stationary.Removed());
    }

    protected override bool Filter(ConfigEntity entity) {
        // A flag restored before Execute cancels the notification.
        return !entity.isStationary && entity.hasConfigStationaryRemovedListener;
    }

    protected override void Execute(List<ConfigEntity> entities) {
        foreach (var e in entities) {
            // Only this entity's own callbacks run, and Filter has already ensured the listener
            // component is present.
            foreach (var listener in e.configStationaryRemovedListener.value.ToArray()) {
                listener.OnStationaryRemoved(e);
            }
        }
    }
}
