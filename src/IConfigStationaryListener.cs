/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IConfigStationaryListener
{
    /// <summary>
    /// Config-context listener for the same flag that IStationaryEntity exposes as a bool.
    /// </summary>
    void OnStationary(ConfigEntity entity);
}
