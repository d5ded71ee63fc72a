/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IStationaryEntity
{
    /// <summary>
    /// Flag interface; it exposes a bool and no other data.
    /// </summary>
    bool isStationary { get; set; }
}
