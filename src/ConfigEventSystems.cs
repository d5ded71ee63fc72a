/// <summary>
/// Bundles four event systems into one Entitas feature, and they run in the order they are added.
/// </summary>
public sealed class ConfigEventSystems : Feature {

    public ConfigEventSystems(Contexts contexts) {
        Add(new GameStationaryEventSystem(contexts));
        Add(new ConfigStationaryEventSystem(contexts));
        Add(new GameStationaryRemovedEventSystem(contexts));
        Add(new ConfigStationaryRemovedEventSystem(contexts));
    }
}
