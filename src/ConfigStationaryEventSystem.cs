using System.Collections.Generic;
using Entitas;

/// <summary>
/// Config-context twin of GameStationaryEventSystem; listeners sit on the flagged entity.
/// </summary>
public sealed class ConfigStationaryEventSystem : ReactiveSystem<ConfigEntity> {

    public ConfigStationaryEventSystem(Contexts contexts) : base(contexts.config) {
    }

    protected override ICollector<ConfigEntity> GetTrigger(IContext<ConfigEntity> context) {
        return context.CreateCollector(ConfigMatcher.Stationary.Added());
    }

    protected override bool Filter(ConfigEntity entity) {
        // The listener component must be on the same entity; a flag cleared again before Execute
        // is not reported.
        return entity.isStationary && entity.hasConfigStationaryListener;
    }

    protected override void Execute(List<ConfigEntity> entities) {
        foreach (var e in entities) {
            foreach (var listener in e.configStationaryListener.value.ToArray()) {
                listener.OnStationary(e);
            }
        }
    }
}
