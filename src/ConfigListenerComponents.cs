using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Config-context listener lists for the Stationary flag; the prefix keeps them apart from the
/// game context's GameStationary lists.
/// </summary>
[DontGenerate(false)]
public sealed class ConfigStationaryListenerComponent : IComponent {
    public List<IConfigStationaryListener> value;
}

[DontGenerate(false)]
public sealed class ConfigStationaryRemovedListenerComponent : IComponent {
    public List<IConfigStationaryRemovedListener> value;
}
