/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IConfigStationaryRemovedListener
{
    /// <summary>
    /// Removal counterpart of IConfigStationaryListener; no payload.
    /// </summary>
    void OnStationaryRemoved(ConfigEntity entity);
}
